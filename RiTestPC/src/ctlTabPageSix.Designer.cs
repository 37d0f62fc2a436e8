namespace RiTestPC
{
    partial class ctlTabPageSix
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lstResult = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdClear = new System.Windows.Forms.Button();
            this.cmdDelPrev = new System.Windows.Forms.Button();
            this.cmdDelFavorite = new System.Windows.Forms.Button();
            this.cmdDelStation = new System.Windows.Forms.Button();
            this.btnDelAllPoints = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIID = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lstResult
            // 
            this.lstResult.FormattingEnabled = true;
            this.lstResult.Location = new System.Drawing.Point(24, 172);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(341, 186);
            this.lstResult.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 153);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Protocol";
            // 
            // cmdClear
            // 
            this.cmdClear.Location = new System.Drawing.Point(288, 142);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(77, 24);
            this.cmdClear.TabIndex = 9;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdDelPrev
            // 
            this.cmdDelPrev.Location = new System.Drawing.Point(24, 102);
            this.cmdDelPrev.Name = "cmdDelPrev";
            this.cmdDelPrev.Size = new System.Drawing.Size(341, 25);
            this.cmdDelPrev.TabIndex = 15;
            this.cmdDelPrev.Text = "Delete Point from Privious Destination List";
            this.cmdDelPrev.UseVisualStyleBackColor = true;
            this.cmdDelPrev.Click += new System.EventHandler(this.cmdDelPrev_Click);
            // 
            // cmdDelFavorite
            // 
            this.cmdDelFavorite.Location = new System.Drawing.Point(24, 71);
            this.cmdDelFavorite.Name = "cmdDelFavorite";
            this.cmdDelFavorite.Size = new System.Drawing.Size(341, 25);
            this.cmdDelFavorite.TabIndex = 14;
            this.cmdDelFavorite.Text = "Delete Point from Favorite List";
            this.cmdDelFavorite.UseVisualStyleBackColor = true;
            this.cmdDelFavorite.Click += new System.EventHandler(this.cmdDelFavorite_Click);
            // 
            // cmdDelStation
            // 
            this.cmdDelStation.Location = new System.Drawing.Point(24, 40);
            this.cmdDelStation.Name = "cmdDelStation";
            this.cmdDelStation.Size = new System.Drawing.Size(218, 25);
            this.cmdDelStation.TabIndex = 13;
            this.cmdDelStation.Text = "Delete Point from Station List";
            this.cmdDelStation.UseVisualStyleBackColor = true;
            this.cmdDelStation.Click += new System.EventHandler(this.cmdDelStation_Click);
            // 
            // btnDelAllPoints
            // 
            this.btnDelAllPoints.Location = new System.Drawing.Point(248, 40);
            this.btnDelAllPoints.Name = "btnDelAllPoints";
            this.btnDelAllPoints.Size = new System.Drawing.Size(117, 25);
            this.btnDelAllPoints.TabIndex = 16;
            this.btnDelAllPoints.Text = "Delete All Points";
            this.btnDelAllPoints.UseVisualStyleBackColor = true;
            this.btnDelAllPoints.Click += new System.EventHandler(this.btnDelAllPoints_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Unique IID:";
            // 
            // txtIID
            // 
            this.txtIID.Location = new System.Drawing.Point(91, 10);
            this.txtIID.Name = "txtIID";
            this.txtIID.Size = new System.Drawing.Size(77, 20);
            this.txtIID.TabIndex = 18;
            // 
            // ctlTabPageSix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtIID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelAllPoints);
            this.Controls.Add(this.cmdDelPrev);
            this.Controls.Add(this.cmdDelFavorite);
            this.Controls.Add(this.cmdDelStation);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstResult);
            this.Name = "ctlTabPageSix";
            this.Size = new System.Drawing.Size(393, 378);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox lstResult;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Button cmdDelPrev;
        private System.Windows.Forms.Button cmdDelFavorite;
        private System.Windows.Forms.Button cmdDelStation;
        private System.Windows.Forms.Button btnDelAllPoints;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIID;
    }
}

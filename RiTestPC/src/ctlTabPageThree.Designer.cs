namespace RiTestPC
{
    partial class ctlTabPageThree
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
            this.cmdBackToMainMenu = new System.Windows.Forms.Button();
            this.cmdEndApplication = new System.Windows.Forms.Button();
            this.cmdStartSimulation = new System.Windows.Forms.Button();
            this.cmdStartNavigation = new System.Windows.Forms.Button();
            this.cmdCurrentState = new System.Windows.Forms.Button();
            this.cmdRoutePlanning = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstResult
            // 
            this.lstResult.FormattingEnabled = true;
            this.lstResult.Location = new System.Drawing.Point(25, 131);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(341, 225);
            this.lstResult.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Protocol";
            // 
            // cmdClear
            // 
            this.cmdClear.Location = new System.Drawing.Point(259, 101);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(107, 24);
            this.cmdClear.TabIndex = 9;
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdBackToMainMenu
            // 
            this.cmdBackToMainMenu.Location = new System.Drawing.Point(27, 18);
            this.cmdBackToMainMenu.Name = "cmdBackToMainMenu";
            this.cmdBackToMainMenu.Size = new System.Drawing.Size(107, 23);
            this.cmdBackToMainMenu.TabIndex = 8;
            this.cmdBackToMainMenu.Text = "Back to MainMenu";
            this.cmdBackToMainMenu.UseVisualStyleBackColor = true;
            this.cmdBackToMainMenu.Click += new System.EventHandler(this.cmdBackToMainMenu_Click);
            // 
            // cmdEndApplication
            // 
            this.cmdEndApplication.Location = new System.Drawing.Point(27, 47);
            this.cmdEndApplication.Name = "cmdEndApplication";
            this.cmdEndApplication.Size = new System.Drawing.Size(107, 23);
            this.cmdEndApplication.TabIndex = 10;
            this.cmdEndApplication.Text = "End Application";
            this.cmdEndApplication.UseVisualStyleBackColor = true;
            this.cmdEndApplication.Click += new System.EventHandler(this.cmdEndApplication_Click);
            // 
            // cmdStartSimulation
            // 
            this.cmdStartSimulation.Location = new System.Drawing.Point(143, 47);
            this.cmdStartSimulation.Name = "cmdStartSimulation";
            this.cmdStartSimulation.Size = new System.Drawing.Size(107, 23);
            this.cmdStartSimulation.TabIndex = 12;
            this.cmdStartSimulation.Text = "Start Simulation";
            this.cmdStartSimulation.UseVisualStyleBackColor = true;
            this.cmdStartSimulation.Click += new System.EventHandler(this.cmdStartSimulation_Click);
            // 
            // cmdStartNavigation
            // 
            this.cmdStartNavigation.Location = new System.Drawing.Point(143, 18);
            this.cmdStartNavigation.Name = "cmdStartNavigation";
            this.cmdStartNavigation.Size = new System.Drawing.Size(107, 23);
            this.cmdStartNavigation.TabIndex = 11;
            this.cmdStartNavigation.Text = "Start Navigation";
            this.cmdStartNavigation.UseVisualStyleBackColor = true;
            this.cmdStartNavigation.Click += new System.EventHandler(this.cmdStartNavigation_Click);
            // 
            // cmdCurrentState
            // 
            this.cmdCurrentState.Location = new System.Drawing.Point(259, 47);
            this.cmdCurrentState.Name = "cmdCurrentState";
            this.cmdCurrentState.Size = new System.Drawing.Size(107, 23);
            this.cmdCurrentState.TabIndex = 14;
            this.cmdCurrentState.Text = "Current State";
            this.cmdCurrentState.UseVisualStyleBackColor = true;
            this.cmdCurrentState.Click += new System.EventHandler(this.cmdCurrentState_Click);
            // 
            // cmdRoutePlanning
            // 
            this.cmdRoutePlanning.Location = new System.Drawing.Point(259, 18);
            this.cmdRoutePlanning.Name = "cmdRoutePlanning";
            this.cmdRoutePlanning.Size = new System.Drawing.Size(107, 23);
            this.cmdRoutePlanning.TabIndex = 13;
            this.cmdRoutePlanning.Text = "Route Planning";
            this.cmdRoutePlanning.UseVisualStyleBackColor = true;
            this.cmdRoutePlanning.Click += new System.EventHandler(this.cmdRoutePlanning_Click);
            // 
            // ctlTabPageThree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdCurrentState);
            this.Controls.Add(this.cmdRoutePlanning);
            this.Controls.Add(this.cmdStartSimulation);
            this.Controls.Add(this.cmdStartNavigation);
            this.Controls.Add(this.cmdEndApplication);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.cmdBackToMainMenu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstResult);
            this.Name = "ctlTabPageThree";
            this.Size = new System.Drawing.Size(393, 378);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox lstResult;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Button cmdBackToMainMenu;
        private System.Windows.Forms.Button cmdEndApplication;
        private System.Windows.Forms.Button cmdStartSimulation;
        private System.Windows.Forms.Button cmdStartNavigation;
        private System.Windows.Forms.Button cmdCurrentState;
        private System.Windows.Forms.Button cmdRoutePlanning;
    }
}

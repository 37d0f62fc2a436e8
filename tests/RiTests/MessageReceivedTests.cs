/*
 * Feeds hand-built NaviMsg values straight into cRI.MessageReceived, with the test class as the
 * IRICallback, so every callback lands in m_Calls as message, data and return value. The cases
 * cover no callback, an unknown message, replies that carry only a status in wParam, and replies
 * whose payload is first written into the request slot named by lParam.
 */
using System.Collections.Generic;
using RiDNWrapper;
using Xunit;

namespace RiTests
{
	public class MessageReceivedTests : IRICallback
	{
		private List<object[]> m_Calls = new List<object[]>();

		void IRICallback.RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			m_Calls.Add(new object[] { RIMessage, data, ReturnValue });
		}

		private static NaviMsg Msg(int msg, int wParam, int lParam)
		{
			NaviMsg m = new NaviMsg();
			m.msg = msg;
			m.wParam = wParam;
			m.lParam = lParam;
			return m;
		}

		[Fact]
		public void WithoutCallbackEveryMessageIsSwallowed()
		{
			using (new Navi(false))
			{
				cRI ri = new cRI();
				cWndMsgs.Init();
				// Without Init(this), both a known and an unknown message return 0.
				Assert.Equal(0, ri.MessageReceived(Msg(cWndMsgs.MESSAGE_GPSLOG, 0, 1)));
				Assert.Equal(0, ri.MessageReceived(Msg(0x7fff, 0, 1)));
			}
		}

		[Fact]
		public void UnknownMessageIsNotHandled()
		{
			using (new Navi(false))
			{
				cRI ri = new cRI();
				ri.Init(this);
				// An unknown message returns -1 and makes no callback.
				Assert.Equal(-1, ri.MessageReceived(Msg(0x7fff, 0, 1)));
				Assert.Empty(m_Calls);
			}
		}

		[Fact]
		public void StatusOnlyRepliesCarryNoData()
		{
			using (new Navi(false))
			{
				cRI ri = new cRI();
				ri.Init(this);
				Assert.Equal(0, ri.MessageReceived(Msg(cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS, 0, 4)));
				Assert.Equal(0, ri.MessageReceived(Msg(cWndMsgs.MESSAGE_LINKMERCATOR2MAP, 37, 5)));
				// Data stays null and wParam is passed on as ReturnValue, which is 0 and 37 here.
				Assert.Equal(new object[] { cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS, null, 0 }, m_Calls[0]);
				Assert.Equal(new object[] { cWndMsgs.MESSAGE_LINKMERCATOR2MAP, null, 37 }, m_Calls[1]);
			}
		}

		[Fact]
		public void ReplyPayloadIsReadFromTheRequestSlot()
		{
			using (new Navi(false))
			{
				cRI ri = new cRI();
				ri.Init(this);
				cRI_CSearchAddress reply = new cRI_CSearchAddress();
				reply.m_ID = 7;
				reply.m_result_address = "D, 12345, Musterstadt, Beispielweg, 3";
				reply.m_mercator_x = 890020;
				reply.Serialize();
				// The reply goes into slot 7, the ID that lParam carries, and wParam 19 comes back
				// as ReturnValue.
				cRI.RI_SearchAddress_WriteData(7, reply.ByteArray);
				// Address search also reads the payload of a "not found" reply.
				ri.MessageReceived(Msg(cWndMsgs.MESSAGE_SEARCHADDRESS, 19, 7));
				cRI_CSearchAddress got = (cRI_CSearchAddress)m_Calls[0][1];
				Assert.Equal(19, m_Calls[0][2]);
				Assert.Equal(7, got.m_ID);
				Assert.Equal(reply.m_result_address, got.m_result_address);
				Assert.Equal(890020, got.m_mercator_x);
				// Stopping a GPS record reads its results on OK as well as on 16.
				cRI_CStopGPSRecord stop = new cRI_CStopGPSRecord();
				stop.m_ID = 8;
				stop.m_NumberEntries = 2;
				stop.Serialize();
				cRI.RI_StopGPSRecord_WriteData(8, stop.ByteArray);
				// Here wParam is 0, which is OK.
				ri.MessageReceived(Msg(cWndMsgs.MESSAGE_STOPGPSRECORD, 0, 8));
				Assert.Equal(2, ((cRI_CStopGPSRecord)m_Calls[1][1]).m_NumberEntries);
			}
		}
	}
}

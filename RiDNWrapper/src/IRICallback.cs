namespace RiDNWrapper {
    /// <summary>
    /// Receiver of every reply: the message, the typed result (or null) and the status code.
    /// </summary>
    public interface IRICallback {
        void RIDataArrived(int RIMessage, object data, int ReturnValue);
    }
}

/*
 * Holds the receive state for message packets: whether the next bytes start a new packet head, how
 * far reading has got, and the packet's length, id and whether a reply is expected. Reset returns
 * to waiting for a head with offset and length at zero, while ResetOffset only rewinds the offset.
 */
namespace ClientProvider
{
    /// <summary>
    /// 标记收发端
    /// </summary>
    public class UserToken
    {
        private int mOffset = 0;

        /// <summary>
        /// 消息包读取长度
        /// </summary>
        private int mLength = 0;

        /// <summary>
        /// 消息包头消息ID
        /// </summary>
        private uint mMsgId = 0;

        /// <summary>
        /// 消息协议是否需要返回
        /// </summary>
        private bool mIsReturnRequired = false;

        /// <summary>
        /// 消息是否是新的消息包
        /// </summary>
        private bool mIsHead = true;

        public bool IsHead
        {
            get { return mIsHead; }
            set { mIsHead = value; }
        }

        public int Offset
        {
            get { return mOffset; }
        }

        public int Length
        {
            get { return mLength; }
            set { mLength = value; }
        }

        public uint MsgId
        {
            get { return mMsgId; }
            set { mMsgId = value; }
        }

        public bool IsReturnRequired
        {
            get { return mIsReturnRequired; }
            set { mIsReturnRequired = value; }
        }

        /// <summary>
        /// 重置消息包接收状态
        /// </summary>
        public void Reset()
        {
            // MsgId and IsReturnRequired are left as they were.
            mIsHead = true;
            mOffset = 0;
            mLength = 0;
        }

        public void ResetOffset()
        {
            mOffset = 0;
        }

        /// <summary>
        /// Callers add the bytes read each time, so Offset is the running total since the last
        /// reset.
        /// </summary>
        public void OffsetBytes(int _count)
        {
            mOffset += _count;
        }

    }
}

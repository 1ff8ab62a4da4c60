using System;

namespace com.rennebex.kybernetes.control
{
    /// <summary>
    /// アプリケーション例外。生成した時点でエラーログに記録する。
    /// </summary>
    public class KybernetesApplicationException : Exception
    {
        public KybernetesApplicationException()
            : base("アプリケーションエラーが発生しました。")
        {
            KybernetesLogger.Log.error(this.Message);
        }

        public KybernetesApplicationException(string message)
            : base(message)
        {
            KybernetesLogger.Log.error(message);
        }

        public KybernetesApplicationException(Exception innerException)
            : base(innerException.Message, innerException)
        {
            KybernetesLogger.Log.error(innerException.ToString());
        }
    }
}

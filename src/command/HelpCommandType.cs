namespace com.rennebex.kybernetes.command
{
    /// <summary>
    /// helpコマンド用の列挙型。
    /// </summary>
    enum HelpCommandType
    {
        /// <summary>
        /// 一覧表示
        /// </summary>
        ALL,
        /// <summary>
        /// 一件詳細
        /// </summary>
        One,
        /// <summary>
        /// 一覧表示
        /// </summary>
        None
    }
}

namespace com.rennebex.kybernetes.view
{
    /// <summary>
    /// kybernete画面の実行モード。列挙型で定義。
    /// </summary>
    public enum displayMode
    {
        /// <summary>
        /// 予定登録モード
        /// </summary>
        planning,
        /// <summary>
        /// 報告表示モード
        /// </summary>
        result
    }
}

namespace com.rennebex.kybernetes.view
{
    /// <summary>
    /// KybernetesFormの右クリックメニューから呼ばれる
    /// メッセージ選択時のデリゲート
    /// </summary>
    public delegate void ActionForMessage();
}

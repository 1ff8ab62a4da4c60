namespace com.rennebex.kybernetes.data.DAO
{
    /// <summary>
    /// 名前と値の組。Valは表示に使う値で、値だけのコンストラクタではNameはnullのまま。
    /// </summary>
    public class SimpleDataBean
    {
        public string Name { get; set; }

        public string Val { get; set; }

        public SimpleDataBean(string _val)
        {
            this.Val = _val;
        }

        public SimpleDataBean(string _name, string _val) : this(_val)
        {
            this.Name = _name;
        }
    }
}

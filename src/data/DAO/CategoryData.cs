using System.Drawing;

namespace com.rennebex.kybernetes.data.DAO
{
    public class CategoryData
    {
        private int _categId;
        private string _category;
        private int _bgcolor;
        private int _frColor;

        public int CategId
        {
            get { return _categId; }
            set { _categId = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// The int is read as packed ARGB, so the alpha byte must be stored as well, or the colour
        /// comes out fully transparent.
        /// </summary>
        public Color BGColorObject
        {
            get {
                return Color.FromArgb(_bgcolor);
                 
            }
            
        }

        public int BGColor
        {
            get { return _bgcolor; }
            set { _bgcolor = value; }
        }

        public Color FRColorObject
        {
            get {
                return Color.FromArgb(_frColor);
            }
            
        }

        public int FRColor
        {
            get { return _frColor; }
            set { _frColor = value; }
        }

        /// <summary>
        /// The category ID as text is the key and the name is the label shown in the drop-down.
        /// </summary>
        public SimpleDataBean dataForDropDown
        {
            get {
                return new SimpleDataBean(_categId.ToString(),_category);
            }
        }

    }
}

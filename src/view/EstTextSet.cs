/*
 * Pairs a line of view text with a colour, and both are fixed at construction. The one-argument
 * constructor uses a transparent colour. The no-argument constructor produces a newline entry with
 * that same transparent colour.
 */
namespace com.rennebex.kybernetes.view
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Estrella View 用のテキストセット
    /// </summary>
    public class EstTextSet
    {

        #region フィールド

        // EstTextSetインスタンスのText
        private string text;
        // EstTextSetインスタンスのTxtColor
        private Color txtColor;

        #endregion

        #region プロパティ
        
        /// <summary>
        /// View用のフォーマット済みテキスト文字列
        /// </summary>
        public string Text {
            get {
                return this.text;
            }
            // Private setters keep an instance unchanged once it is built.
            private set {
                this.text = value;
            }
        }

        /// <summary>
        /// View用の文字色
        /// </summary>
        public Color TxtColor {
          get {
              return this.txtColor;
          }
          private set {
              this.txtColor = value;
          }
        }

        #endregion

        /// <summary>
        /// テキストセットを設定したインスタンスの初期化
        /// </summary>
        /// <param name="text">設定テキスト</param>
        /// <param name="prtxtColor">設定テキストの文字色</param>
        public EstTextSet(string text, Color prtxtColor) {
          // All the chained constructors end here, so these two assignments are the only place
          // either value is set. Nothing checks the text, so it may be null.
          this.Text = text;
          this.TxtColor = prtxtColor;
        }

        /// <summary>
        /// テキストセットを設定したインスタンスの初期化
        /// </summary>
        /// <param name="text">設定テキスト</param>
        public EstTextSet(string text) : this(text, Color.Transparent) {
        }

        /// <summary>
        /// 改行コードを設定したインスタンスの初期化
        /// </summary>
        public EstTextSet() : this(Environment.NewLine) {
        }
    }
}

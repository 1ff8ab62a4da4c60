using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using com.rennebex.kybernetes.control;

namespace com.rennebex.kybernetes.view
{
		/// <summary>
		/// 列ヘッダラベルの出力
		/// </summary>
		class CaptionPanelController
		{

				/// <summary>
				/// サイズの差分はメモ欄に来る
				/// </summary>
				/// <param name="totalRowSize"></param>
				/// <param name="frColor"></param>
				/// <returns></returns>
				public Panel createRow(int totalRowSize,Color frColor)
				{
						// 845 is the header width at which the memo column gets no extra room;
						// anything beyond it widens the 作業内容 label. For example, totalRowSize 1000
						// gives memoExpansion 155.
						int memoExpansion = totalRowSize - 845;
						if (memoExpansion < 0)
						{
								// Narrower totals are clamped to zero, so the columns never
								// overlap and the panel stays 845 wide.
								memoExpansion = 0;
						}

						// メモ欄以外の表示・入力欄の幅のX座標マッピング。常に固定
						int otherWidthStartMap = 395 + memoExpansion;

						// Each label overlaps its left neighbour by one pixel: ID sits at 0 with
						// width 41, and Date starts at 40. With an expansion of 155, 見積H starts at
						// 550.
						return new Panel
						{
								Controls = 
								{									
									new CustomLabel ("ID", frColor, FontStyle.Regular, 9.0F, 0, 41, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("Date", frColor, FontStyle.Regular, 9.0F, 40, 56, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("曜", frColor, FontStyle.Regular, 9.0F, 95, 26, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("＠", frColor, FontStyle.Regular, 9.0F, 120, 21, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("Category", frColor, FontStyle.Regular, 9.0F, 140, 81, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("作業内容", frColor, FontStyle.Regular, 9.0F, 220, 175 + memoExpansion, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("見積H", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap, 51, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("見積m", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+50, 51, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("実績", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+100, 51, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("開始", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+150, 61, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("終了", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+210, 61, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("プロジェクト", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+270, 81, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("R", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+350, 21, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("C", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+370, 21, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("T", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+390, 21, 16, ContentAlignment.MiddleCenter),
									new CustomLabel ("P", frColor, FontStyle.Regular, 9.0F, otherWidthStartMap+410, 21, 16, ContentAlignment.MiddleCenter)
								},
								Location = new Point (0, 0),
								Size = new Size (845 + memoExpansion, 16),
								TabStop = false
						};
				}
		}
}

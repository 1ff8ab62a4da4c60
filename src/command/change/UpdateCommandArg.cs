using System;
using System.Collections.Generic;
using System.Linq;

namespace com.rennebex.kybernetes.command.change
{
		/// <summary>
		/// Update系のコマンド引数モデル
		/// split()メソッドによって変化します
		/// </summary>
		class UpdateCommandArg : CommandArg
		{
				// データ読み込みだけできる
				private com.rennebex.kybernetes.data.DAO.TaskData _data;
				public com.rennebex.kybernetes.data.DAO.TaskData PreparedTaskData
				{
						get
						{
								return _data;
						}
				}

				private bool _changeDialog;

				/// <summary>
				/// ダイアログを表示するかどうか - データ取得のみでなく、書き込みを行うものは
				/// 書き込みの更新データが一発セットされたか不完全なままか判断する
				/// </summary>
				public bool changeDialog
				{
						get { return _changeDialog; }
						private set { this._changeDialog = value; }
				}

				public void split(String arguments)
				{
						// With no second word there is no sort number, and the split fails.
						String[] splitted = arguments.Split(' ');					
						String sortIDText = splitted.Length > 1 ? splitted[1] : String.Empty;
						// Words from the third one on are modifiers in KEY:VALUE form, such as
						// @:A, D:0515 or F:1.5h.
						List<String> modifiers = new List<String>();
						// さて、最初のスペース区切りで２番目以降にはなにやら記号が付いている

						for (int i = 2; i < splitted.Length; i++)
						{
								modifiers.Add(splitted[i]);
						}

						com.rennebex.kybernetes.data.accessor.TaskDataAccessor tda = com.rennebex.kybernetes.data.accessor.TaskDataAccessor.getObject;

						// 最初の値がsort番号になります
						int sortID;
						// A non-numeric sort number leaves _data null, which getSplitResult
						// reports as failure.
						if (int.TryParse(sortIDText, out sortID))
						{
								this._data = tda.getTask(sortID);
						}
						else
						{
								this._data = null;
								return;
						}

						// 該当するタスクがない場合は何もしない
						if (this._data == null)
						{
								return;
						}

						// 既存のものを元に、ダイアログ有効化
						changeDialog = true;
						// changeDialog starts as true. Any modifier that is applied sets it to
						// false, so the dialog is needed only when none apply.
						bool contentsSet = false;
						foreach (String currentArgs in modifiers)
						{
								// The keyed cases read eachSplit[1], so a word without a ':' is
								// taken as plain text.
								String[] eachSplit = currentArgs.Split(':');

								switch (eachSplit.Length > 1 ? eachSplit[0].ToUpper() : String.Empty)
								{
										// タイムエリア更新
										case "@":
												// The time area must be exactly one character and is
												// stored as typed, without upper-casing.
												if (eachSplit[1].Length == 1)
												{
														this._data.TimeArea = eachSplit[1];
														changeDialog = false;
												}
												break;

										// 日付更新
										case "D":
												// Only lengths 4 and 8 are tried, as MMdd or
												// yyyyMMdd. A value of the right length that is not
												// a valid date is ignored.
												if (eachSplit[1].Length == 4 || eachSplit[1].Length == 8)
												{
														try
														{
																this._data.DoDate = new com.rennebex.kybernetes.data.DateComponent(eachSplit[1]);
																changeDialog = false;
														}
														catch (Exception)
														{
																//日付にできない値は無視する
														}
												}
												break;
										// カテゴリ更新
										// カテゴリが存在しない場合は無視
										case "C":
												com.rennebex.kybernetes.data.DAO.CategoryData targetCatdata = com.rennebex.kybernetes.data.accessor.CategoryDataAccessor.getObject.getCategoryFromName(eachSplit[1]);
												if (targetCatdata != null)
												{
														this._data.Category = eachSplit[1];
														this._data.CategID = targetCatdata.CategId;
														changeDialog = false;
												}
												break;

										// 見積時間更新
										case "F":
												// A trailing h means hours: F:1.5h gives 1.5 × 60 =
												// 90 minutes. Without h the number is taken as
												// minutes. decimal.ToInt32 truncates, so 0.01h gives
												// 0.
												if (eachSplit[1].ToLower().EndsWith("h"))
												{
														string tmpStr = eachSplit[1].Substring(0, eachSplit[1].Length - 1);
														decimal tmpDecTime;
														if (decimal.TryParse(tmpStr, out tmpDecTime))
														{
																this._data.ForecastMin = decimal.ToInt32(tmpDecTime * 60);
																changeDialog = false;
														}
												}
												else
												{
														decimal tmpDecTime;
														if (decimal.TryParse(eachSplit[1], out tmpDecTime))
														{
																this._data.ForecastMin = decimal.ToInt32(tmpDecTime);
																changeDialog = false;
														}
												}
												break;

										// プロジェクト更新
										case "P":
												// The project is set as given, including an empty
												// value after ':'.
												this._data.Project = eachSplit[1];
												changeDialog = false;
												break;


										// タグの更新
										case "T":
												// Contains checks substrings of the whole tag
												// string, so a tag contained in an existing one is
												// not appended. changeDialog is cleared either way.
												if (!this._data.Tags.Contains(eachSplit[1]))
												{
														this._data.Tags = this._data.Tags + "," + eachSplit[1];
												}
												changeDialog = false;
												break;

										// ここ以下はすべてコンテンツへの設定
										default:
												// The first plain word replaces Contents with the
												// part before any ':'; later words and the empty
												// words of doubled spaces are skipped.
												if (!contentsSet && !String.IsNullOrEmpty(eachSplit[0]))
												{
												this._data.Contents = eachSplit[0];
												contentsSet = true;
												changeDialog = false;							
												}
												break;
								}
						}
				}

				public bool getSplitResult()
				{

						// Success means a task was found. Modifiers that were ignored or rejected
						// do not make the split fail.
						return this._data != null;

				}								
		}
}

using System;

using com.rennebex.kybernetes.command;
using com.rennebex.kybernetes.data.DAO;
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.connection;
using System.IO;

namespace com.rennebex.kybernetes.command.system
{
		class DmpCommand : AbCommand
		{
				/// <summary>
				/// エラーメッセージ
				/// </summary>
				private string message;

				/// <summary>
				/// Dmpコマンドの職務をこなします。
				/// </summary>
				/// <returns></returns>
				protected override bool execute()
				{
						bool executeResult;
						// The database file is resolved against the application directory, not the
						// working directory.
						String sourceFile = AppDomain.CurrentDomain.BaseDirectory + TaskDBConnection.Connection.targetDbFile();
						String targetFileStr = form.invokeDmpDialog();
						try
						{
								// Overwrite is true, so an existing file at the chosen path is
								// replaced.
								File.Copy(sourceFile, targetFileStr,true);
								executeResult = true;
						}
						catch (FileNotFoundException fne)
						{
								// そんなファイルなかった場合
								this.message = "対象ファイルがありません。";
								// This case propagates as an exception rather than returning
								// false. message is set first so turnErrorMessage can return it.
								throw new KybernetesApplicationException(fne);
						}
						catch (DirectoryNotFoundException dne)
						{

								// ディレクトリがなかった場合
								this.message = "保存対象ディレクトリがありません。ディレクトリ作成後に出力してください。";
								KybernetesLogger.Log.debug(dne.StackTrace);
								executeResult = false;
						}
						catch (UnauthorizedAccessException uae)
						{
								// ファイルがもう決まっている。あるいは書き込み権限がない場合
								this.message = "書き込みに失敗しました。保存先の権限、現在使用中でないかどうか等を確認して下さい。";
								KybernetesLogger.Log.debug(uae.StackTrace);
								executeResult = false;
						}

						return executeResult;
				}

				protected override String turnMessage()
				{
						return "DBのエクスポートに成功しました。";
				}

				protected override String turnErrorMessage()
				{
						return this.message;
				}

				/// <summary>
				/// Split処理にエラーがあった時に出力する文字列を取得します
				/// </summary>
				/// <returns></returns>
				protected override String turnSplitErrorMessage()
				{
						return DefaultSplitErrorMessage;
				}

		}
}

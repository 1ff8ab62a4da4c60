namespace com.rennebex.kybernetes.command.change
{
		class ClearTagCommandArg : StandardCommandArg
		{
				/// <summary>
				/// This is an empty override, so no arguments are parsed here.
				/// </summary>
				protected override void split()
				{
						// 何もしない
				}
		}
}

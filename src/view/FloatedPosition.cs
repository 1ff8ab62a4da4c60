namespace com.rennebex.kybernetes.view
{
		/// <summary>
		/// Layout用の矩形座標管理クラス
		/// </summary>
		class FloatedPosition
		{
				public float xPosition { get; set; }
				public float yPosition { get; set; }

				public FloatedPosition(int x, int y)
				{
						this.xPosition = x;
						this.yPosition = y;
				}
				public FloatedPosition(float x, float y)
				{
						this.xPosition = x;
						this.yPosition = y;
				}
				/// <summary>
				/// Double values are narrowed to float and may lose precision.
				/// </summary>
				public FloatedPosition(double x, double y)
				{
						this.xPosition = (float)x;
						this.yPosition = (float)y;
				}
		}
}

/*
 * Horizontal bar made of a left cap, a stretchable middle and a right cap laid side by side. Each
 * step changes the middle's WidthLimit and moves the right cap by the same 2 pixels, which keeps
 * the cap against the end of the middle.
 */
namespace OpenSea{
	internal class ProgressBar{
		
		
		private Sprite leftSide;
		
		
		private Sprite middle;
		
		
		private Sprite rightSide;
		
		
		public ProgressBar(string leftSideLoc, string rightSideLoc, string middleLoc, int x, int y){
            this.leftSide = new Sprite(x, y, leftSideLoc, 0.05f);
            this.middle = new Sprite(x + this.leftSide.SpriteTexture.Width, y, middleLoc, 0.05f);
            this.rightSide = new Sprite(x + this.leftSide.SpriteTexture.Width + this.middle.SpriteTexture.Width, y, rightSideLoc, 0.05f);
		}
		
		
		public void Decrease(){
			this.middle.WidthLimit -= 2;
			this.rightSide.X -= 2;
		}
		
		
		/// <summary>
		/// Moves by num steps: Decrease(5) shrinks the middle by 10 pixels and shifts the right cap
		/// 10 pixels left.
		/// </summary>
		public void Decrease(int num){
			this.middle.WidthLimit -= 2*num;
			this.rightSide.X -= 2*num;
		}
		
		
		public void Increase(){
			this.middle.WidthLimit += 2;
			this.rightSide.X += 2;
		}
		
		
		public void Increase(int num){
			this.middle.WidthLimit += 2*num;
			this.rightSide.X += 2*num;
		}
		
		
		public void SetToZero(){
			this.middle.WidthLimit = 0;
			this.rightSide.X = leftSide.X + leftSide.SpriteTexture.Width;
		}
		
		
		/// <summary>
		/// 200 pixels equals 100 single-step Increase calls from zero.
		/// </summary>
		public void SetToMax(){
			this.middle.WidthLimit = 200;
			this.rightSide.X = leftSide.X + leftSide.SpriteTexture.Width;
			this.rightSide.X += 200;
		}
		
		
		public void Hide(){
			leftSide.Hide();
			middle.Hide();
			rightSide.Hide();
		}
		
		
		public void Show(){
			leftSide.Show();
			middle.Show();
			rightSide.Show();
		}
	}
}

/*
 * Town window that shows a fixed notice and a close button. Show subscribes UpdateContent to the
 * game update, marks the window active and freezes the town subinterface. UpdateContent polls the
 * close button on each update and calls Hide when it is pressed, and Hide reverses each of those
 * steps.
 */
namespace OpenSea{
	internal static class WindowPrison{
		
		
		private static Sprite windowImage;
		
		
		private static Button closeButton;
		
		
		private static StringSprite notAvailable;
		
		
		/// <summary>
		/// All parts start hidden, and hiding the close button also drops its click subscription
		/// until Show. Pressing that button, with code 5, also sets TownScene.NoAccess.
		/// </summary>
		static WindowPrison(){
            windowImage = new Sprite(250, 180, "Sprites/interface/windowsBg/prison", 0.08f);
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, 5);
			windowImage.Hide();
			closeButton.Hide();
			notAvailable = new StringSprite(windowImage.X + 120, windowImage.Y + 200,
			                                "Not available in this version", Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			notAvailable.Hide();
		}
		
		
		public static void RegisterEvents(){
			Engine.GameUpdated += new Engine.DelegateGameUpdated(WindowPrison.UpdateContent);
		}
		
		
		public static void KillEvents(){
			Engine.GameUpdated -= new Engine.DelegateGameUpdated(WindowPrison.UpdateContent);
		}

		private static void UpdateContent(){
			//Check for close button
			if(closeButton.OnClick){
				Hide();
			}
		}
		
		
		/// <summary>
		/// Each Show adds a subscription and each Hide removes one, so the two calls must stay
		/// paired.
		/// </summary>
		public static void Show(){
			RegisterEvents();
			MainDatabase.InterfaceStatus.windowPrisonActive = true;
			TownScene.FreezeSubinterface = true;
			closeButton.Show();
			windowImage.Show();
			notAvailable.Show();
		}
		
		
		public static void Hide(){
			KillEvents();
			MainDatabase.InterfaceStatus.windowPrisonActive = false;
			TownScene.FreezeSubinterface = false;
			closeButton.Hide();
			windowImage.Hide();
			notAvailable.Hide();
		}
	}
}

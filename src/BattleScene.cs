/*
 * Switches the game into the battle scene and hides its terrain again. A fixed set of nineteen
 * water tiles is built once by the static constructor and kept for reuse. ChangeSceneToBattle
 * starts a fade and subscribes BattleFadeWait to Engine.GameUpdated. BattleFadeWait then polls on
 * every update until FadeScene.Faded, swaps the interface and scenery, shows the ships and the
 * water, and unsubscribes itself. Hide undoes only the water and the clouds.
 */
namespace OpenSea{
	internal static class BattleScene{
		
		
		/// <summary>
		/// Water tiles that share one texture and are drawn through the 2D camera; every tile is
		/// its own field and needs its own Show and Hide line.
		/// </summary>
		private static WaterSprite waterTerrain;
		
		
		private static WaterSprite waterTerrain1;
		
		
		private static WaterSprite waterTerrain2;
		
		
		private static WaterSprite waterTerrain3;
		
		
		private static WaterSprite waterTerrain4;
		
		
		private static WaterSprite waterTerrain5;
		
		
		private static WaterSprite waterTerrain6;
		
		
		private static WaterSprite waterTerrain7;
		
		
		private static WaterSprite waterTerrain8;
		
		
		private static WaterSprite waterTerrain9;
		
		
		private static WaterSprite waterTerrain10;
		
		
		private static WaterSprite waterTerrain11;
		
		
		private static WaterSprite waterTerrain12;
		
		
		private static WaterSprite waterTerrain13;
		
		
		private static WaterSprite waterTerrain14;
		
		
		private static WaterSprite waterTerrain15;
		
		
		private static WaterSprite waterTerrain16;
		
		
		private static WaterSprite waterTerrain17;
		
		
		private static WaterSprite waterTerrain18;
		
		
		/// <summary>
		/// Places the tiles at 1000-unit steps, with x from -2000 to 1000 and y from -2000 to 2000;
		/// adding a tile takes a field, a line here and matching lines in BattleFadeWait and Hide.
		/// </summary>
		static BattleScene(){
			waterTerrain = new WaterSprite(0, 0, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain1 = new WaterSprite(-1000, 0, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain2 = new WaterSprite(-1000, 1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain3 = new WaterSprite(0, 1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain4 = new WaterSprite(0, -1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain5 = new WaterSprite(-1000, -1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain6 = new WaterSprite(-2000, 1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain7 = new WaterSprite(-2000, -1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain8 = new WaterSprite(-2000, -2000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain9 = new WaterSprite(-1000, -2000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain10 = new WaterSprite(0, -2000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain11 = new WaterSprite(-2000, 0, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain12 = new WaterSprite(1000, -1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain13 = new WaterSprite(1000, 0, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain14 = new WaterSprite(1000, 1000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain15 = new WaterSprite(1000, 2000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain16 = new WaterSprite(0, 2000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain17 = new WaterSprite(-1000, 2000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			waterTerrain18 = new WaterSprite(-2000, 2000, "Textures/waterTexture", (byte)OpenSea.Constants.WaterSpriteDraws.Camera2D);
			
		}

		/// <summary>
		/// The placement is set before the fade begins, so any code that reads InterfaceStatus
		/// during the fade already sees DuringBattle. Calling this again before the fade ends adds
		/// a second BattleFadeWait subscription.
		/// </summary>
		public static void ChangeSceneToBattle(){
			MainDatabase.InterfaceStatus.placement = (byte)OpenSea.Constants.Placements.DuringBattle;
			FadeScene.Fade();
			Engine.GameUpdated += new Engine.DelegateGameUpdated(BattleScene.BattleFadeWait);
		}
		
		
		/// <summary>
		/// Runs on each game update while subscribed and does nothing until the fade reports done,
		/// so the scene swap happens behind the faded screen.
		/// </summary>
		private static void BattleFadeWait(){
			if(FadeScene.Faded){
				Camera2D.Activate();
				WindowMeeting.Hide();
				GameInterface.ChangeToBattleMode();
				CloudsEngine.Show();
				WorldMapScene.Hide();
				
				//Battle Terrain
				GameInterface.Stat.Show();
				PlayerShip.Show();
				EnemyShip.Show();
				
				waterTerrain.Show();
				waterTerrain1.Show();
				waterTerrain2.Show();
				waterTerrain3.Show();
				waterTerrain4.Show();
				waterTerrain5.Show();
				waterTerrain6.Show();
				waterTerrain7.Show();
				waterTerrain8.Show();
				waterTerrain9.Show();
				waterTerrain10.Show();
				waterTerrain11.Show();
				waterTerrain12.Show();
				waterTerrain13.Show();
				waterTerrain14.Show();
				waterTerrain15.Show();
				waterTerrain16.Show();
				waterTerrain17.Show();
				waterTerrain18.Show();
				
				// Removing a new delegate instance works because delegates compare by target and
				// method; without this line the whole setup would repeat on every update.
				Engine.GameUpdated -= new Engine.DelegateGameUpdated(BattleScene.BattleFadeWait);
			}
		}

		/// <summary>
		/// PlayerShip, EnemyShip and GameInterface.Stat are not touched here; only the water tiles
		/// and the clouds are hidden.
		/// </summary>
		public static void Hide(){
			waterTerrain.Hide();
			waterTerrain1.Hide();
			waterTerrain2.Hide();
			waterTerrain3.Hide();
			waterTerrain4.Hide();
			waterTerrain5.Hide();
			waterTerrain6.Hide();
			waterTerrain7.Hide();
			waterTerrain8.Hide();
			waterTerrain9.Hide();
			waterTerrain10.Hide();
			waterTerrain11.Hide();
			waterTerrain12.Hide();
			waterTerrain13.Hide();
			waterTerrain14.Hide();
			waterTerrain15.Hide();
			waterTerrain16.Hide();
			waterTerrain17.Hide();
			waterTerrain18.Hide();
			
			CloudsEngine.Hide();
		}
	}
}

/*
 * Places the clouds at random and rerolls all of them until no two overlap pixel by pixel. Show
 * calls Randomize first, so each showing gets a new layout.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea{
	internal static class CloudsEngine{
		
		
		/// <summary>
		/// The three arrays share indices: the pixel data and matrix at i belong to the cloud at i.
		/// </summary>
		private static Cloud[] clouds;
		
		
		private static Color[][,] colors;
		
		
		private static Matrix[] mat;
		
		
		static CloudsEngine(){
			clouds = new Cloud[Constants.GameObjects.maxCloudsCount];
			mat = new Matrix[Constants.GameObjects.maxCloudsCount];
			colors = new Color[Constants.GameObjects.maxCloudsCount][,]; 
		}
		
		
		/// <summary>
		/// Each matrix moves a texture's centre to the origin and then to the sprite's position. On
		/// the first overlapping pair it hides the current clouds and calls itself, so it returns
		/// only with a layout that has no overlaps.
		/// </summary>
		public static void Randomize(){
			bool flag = false;
			FillClouds();
			//Copie color datas
			for(int i=0; i<colors.Length; i++){
				colors[i] = CollectionOfMethods.TextureTo2DArray(clouds[i].CloudSprite.SpriteTexture);
			}
			//Matrix Definition
			for(int i=0; i<mat.Length; i++){
				mat[i] =
					Matrix.CreateTranslation(-clouds[i].CloudSprite.SpriteTexture.Width/2, -clouds[i].CloudSprite.SpriteTexture.Height/2, 0) *
					Matrix.CreateTranslation(clouds[i].CloudSprite.X, clouds[i].CloudSprite.Y, 0);
			}
			//Choking
			for(int i=0; i<clouds.Length && !flag; i++){
				for(int j=i+1; j<clouds.Length; j++){
					if(CollectionOfMethods.TexturesCollide(colors[i], mat[i], colors[j], mat[j])){
						Hide();
						flag = true;
						break;
					}
				}
			}
			
			if(flag){
				Randomize();
			}
		}
		
		
		/// <summary>
		/// Two clouds fall within 0–500 by 0–375 and two within 500–1000 by 375–750.
		/// </summary>
		private static void FillClouds(){
			clouds[0] = new Cloud(CollectionOfMethods.RandomNumber(0, 500), CollectionOfMethods.RandomNumber(0, 375), CollectionOfMethods.RandomNumber(2, 4));
			clouds[1] = new Cloud(CollectionOfMethods.RandomNumber(500, 1000), CollectionOfMethods.RandomNumber(375, 750), CollectionOfMethods.RandomNumber(2, 4));
			clouds[2] = new Cloud(CollectionOfMethods.RandomNumber(0, 500), CollectionOfMethods.RandomNumber(0, 375), CollectionOfMethods.RandomNumber(2, 4));
			clouds[3] = new Cloud(CollectionOfMethods.RandomNumber(500, 1000), CollectionOfMethods.RandomNumber(375, 750), CollectionOfMethods.RandomNumber(2, 4));
		}
		
		
		public static void Hide(){
			int i;
			// The slots are null before the first Randomize, so Hide does nothing then.
			if(clouds[0] != null){
				for(i=0; i<clouds.Length; i++){
					clouds[i].Hide();
				}
			}
		}
		
		
		public static void Show(){
			Randomize();
			for(int i=0; i<clouds.Length; i++){
				clouds[i].Show();
			}
		}
	}
}

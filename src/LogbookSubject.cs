/*
 * Logbook entry drawn as a button with a title; pressing it makes WindowLogbook show its text,
 * chosen by the entry's order number.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea{
	
	
	internal class LogbookSubject: Button{
		
		
		private StringSprite title;
		
		
		private string log;
		
		
		private short order;

		
		public StringSprite Title{
			get{
				return title;
			}
            set{
				title = value;
			}
		}

		
		public string Log{
			get{
				return log;
			}
            set{
				log = value;
			}
		}

		
		public short Order{
			get{
				return order;
			}
            set{
				order = value;
			}
		}
		
		
		/// <summary>
		/// Hide must come after InitDataMembers because the override also hides the title. The base
		/// constructor left the button visible and subscribed, so each new entry starts hidden.
		/// </summary>
		public LogbookSubject(string title, string log)
        : base("Sprites/interface/buttons/window/logSubject", "Sprites/interface/buttons/window/logSubjectOverlay", "Sprites/interface/buttons/window/logSubjectOverlay", 0, 0)
        {
			InitDataMembers(title, log);
            Hide();
		}
		
		
		/// <summary>
		/// Each new entry raises the shared logQuantity and takes the result as its order, so
		/// entries are numbered in creation order.
		/// </summary>
		private void InitDataMembers(string title, string log){
			this.log = log;
			MainDatabase.Logbook.logQuantity++;
			order = MainDatabase.Logbook.logQuantity;
			//Function Type
			functionNum = 6;
            this.title = new StringSprite(0, 0, title, OpenSea.Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
		}

        /// <summary>
        /// This ignores the shared and lock flags and calls ShowLog on every update in which the
        /// sprite reports a click. The hover check runs last, so the hover image wins.
        /// </summary>
        protected override void ClickHandler(){
            if (this.visible)
            {
                if (buttonImage.OnClick())
                {
                    buttonImage.AssetName = this.activeLoc;
                    WindowLogbook.ShowLog(order);
                }
                else
                {
                    buttonImage.AssetName = this.idleLoc;
                }
                if (this.buttonImage.MouseOver())
                {
                    this.buttonImage.AssetName = overlayLoc;
                }
			}
		}

        public override void Hide(){
			base.Hide();
			title.Hide();
		}
		
		
		public override void Show(){
			base.Show();
			title.Show();
		}
	}
}

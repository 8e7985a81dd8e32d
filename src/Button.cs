/*
 * Clickable image that runs a game action chosen by a numeric code. Each instance subscribes
 * ClickHandler to Engine.GameUpdated and polls its Sprite on every update. It swaps between idle,
 * hover and pressed images and runs functionNum through one switch when a press starts. Two guards
 * keep a press from firing twice: the static onClickStatic blocks every other button until the
 * left mouse button is released, and the per-instance mouseLock blocks a newly shown button until
 * a held press is let go. Show and Hide keep the event subscription in step with the visible flag.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OpenSea{
	
	
	internal class Button{
		
		
		/// <summary>
		/// Image shown on hover; the string "null" means there is no hover image, and the
		/// constructors without an overlay store that value.
		/// </summary>
		protected string overlayLoc;
		
		
		protected string activeLoc;
		
		
		protected string idleLoc;
		
		
		/// <summary>
		/// Chooses the case that ClickHandler runs. Constructors without it leave it at 0, which
		/// opens the cargo window unless a subclass sets it or overrides ClickHandler.
		/// </summary>
		protected byte functionNum;
		
		
		/// <summary>
		/// Tracks whether ClickHandler is subscribed: true after construction and after Show, false
		/// after Hide.
		/// </summary>
		protected bool visible;
		
		
		/// <summary>
		/// True from the update in which a press fires until an update where the sprite no longer
		/// reports a click, so holding the button runs the action once.
		/// </summary>
		private bool onClick;
		
		
		protected Sprite buttonImage;
		
		
		/// <summary>
		/// Set by Show and by case 4, and cleared by MouseReleaseWait once the left button is up.
		/// </summary>
		private bool mouseLock;
		
		
		/// <summary>
		/// Shared by every Button. While it is true no other button can fire, and the handler of
		/// any subscribed button clears it on an update where the left button is released.
		/// </summary>
		public static bool onClickStatic;

		
		public Sprite ButtonImage{
			get{
				return buttonImage;
			}
            set{
				buttonImage = value;
			}
		}

		
		public bool OnClick{
			get{
				return onClick;
			}
            set{
				onClick = value;
			}
		}

		
		public string ActiveLoc{
			get{
				return activeLoc;
			}
            set{
				activeLoc = value;
			}
		}

		
		public string IdleLoc{
			get{
				return idleLoc;
			}
            set{
				idleLoc = value;
			}
		}
		
		
		
		static Button(){
			onClickStatic = false;
		}
		
		public Button(string idleLoc, string activeLoc, string overlayLoc, int x, int y, byte functionNum){
			InitDataMembers(idleLoc, activeLoc, overlayLoc, x, y, functionNum);
			RegisterEventsAtFirstTime();
		}
		
		
		public Button(string idleLoc, string activeLoc, int x, int y, byte functionNum){
			InitDataMembers(idleLoc, activeLoc, x, y, functionNum);
			RegisterEventsAtFirstTime();
		}
		
		
		/// <summary>
		/// The protected forms without functionNum serve subclasses such as LogbookSubject, which
		/// sets the code itself.
		/// </summary>
		protected Button(string idleLoc, string activeLoc, int x, int y){
			InitDataMembers(idleLoc, activeLoc, x, y);
			RegisterEventsAtFirstTime();
		}
		
		
		protected Button(string idleLoc, string activeLoc, string overlayLoc, int x, int y){
			InitDataMembers(idleLoc, activeLoc, overlayLoc, x, y);
			RegisterEventsAtFirstTime();
		}
		
		
		private void InitDataMembers(string idleLoc, string activeLoc, string overlayLoc, int x, int y, byte functionNum){
			InitDataMembers(idleLoc, activeLoc, overlayLoc, x, y);
			this.functionNum = functionNum;
		}
		
		
		private void InitDataMembers(string idleLoc, string activeLoc, int x, int y, byte functionNum){
			InitDataMembers(idleLoc, activeLoc, x, y);
			this.functionNum = functionNum;
		}
		
		
		/// <summary>
		/// Both base initialisers start the button visible and showing its idle image, which
		/// matches the subscription that RegisterEventsAtFirstTime makes right after.
		/// </summary>
		private void InitDataMembers(string idleLoc, string activeLoc, int x, int y){
			visible = true;
			this.activeLoc = activeLoc;
			this.idleLoc = idleLoc;
            buttonImage = new Sprite(x, y, this.idleLoc, 0.06f);
			mouseLock = false;
			overlayLoc = "null";
		}
		
		
		private void InitDataMembers(string idleLoc, string activeLoc, string overlayLoc, int x, int y){
			visible = true;
			this.activeLoc = activeLoc;
			this.idleLoc = idleLoc;
            buttonImage = new Sprite(x, y, this.idleLoc, 0.06f);
			mouseLock = false;
			this.overlayLoc = overlayLoc;
		}

        private void RegisterEventsAtFirstTime(){
			Engine.GameUpdated += new Engine.DelegateGameUpdated(ClickHandler);
		}
		
		
		/// <summary>
		/// Subscribes only when hidden, so a call on a visible button cannot add a second
		/// ClickHandler.
		/// </summary>
		private void RegisterEvents(){
			if(!this.visible){
				RegisterEventsAtFirstTime();
			}
		}
		
		
		/// <summary>
		/// Unsubscribes only when visible, the state in which ClickHandler is subscribed.
		/// </summary>
		private void KillEvents(){
			if(this.visible){
				Engine.GameUpdated -= ClickHandler;
			}
		}

        protected virtual void ClickHandler(){
			// The action runs only on the first update of a press, when no other button holds the
			// shared flag and this one is unlocked. Later updates of the same press fall through
			// to the release check.
			if(buttonImage.OnClick()){
				if(!this.onClick && !Button.onClickStatic && !this.mouseLock){
					buttonImage.AssetName = this.activeLoc;
					this.onClick = true;
					Button.onClickStatic = true;
					switch(this.functionNum){
                        // Code 5 only raises TownScene.NoAccess; the WindowPrison close button
                        // uses it.
                        case 5:
							TownScene.NoAccess = true;
							break;
                        // The window cases (0 to 3 and 8) close every open window and then open
                        // their own with animation; they do nothing if that window is already
                        // active.
                        case 0:
							if(!MainDatabase.InterfaceStatus.windowCargoActive){
								GameInterface.HideAllWindows();
								WindowCargo.OpenAnimated();
							}
							break;
						case 1:
							if(!MainDatabase.InterfaceStatus.windowRelationsActive){
								GameInterface.HideAllWindows();
								WindowRelations.OpenAnimated();
							}
							break;
						case 2:
							if(!MainDatabase.InterfaceStatus.windowLogbookActive){
								GameInterface.HideAllWindows();
								WindowLogbook.OpenAnimated();
							}
							break;
						//Go To Battle
						case 22:
							BattleScene.ChangeSceneToBattle();
							WindowMeeting.Hide();
							break;
						//Interrupt To Battle
						case 23:
							WorldMapScene.ChangeContentToDefault();
							WorldMapScene.ContinueSailingRoute();
							WindowMeeting.Hide();
							break;
						case 3:
							if(!MainDatabase.InterfaceStatus.windowShipActive){
								GameInterface.HideAllWindows();
								WindowShip.OpenAnimated();
							}
							break;
						case 8:
							if(!MainDatabase.InterfaceStatus.windowInventoryActive){
								GameInterface.HideAllWindows();
								WindowInventory.OpenAnimated();
							}
							break;
						case 21:
							//Go Back To Town
							if(!WorldMapScene.LockButtons){
								// Colony 0 or 1 selects the town; any other value changes no scene
								// but still locks the world map buttons.
								if(MainDatabase.currentColony == 0){
									TownScene.ChangeSceneToSantoDomingoButKeepInfo();
								}else if(MainDatabase.currentColony == 1){
									TownScene.ChangeSceneToPortRoyalButKeepInfo();
								}
								
								WorldMapScene.LockButtons = true;
							}
							break;
						case 4:
							// Locks this button before leaving for the main menu, so it cannot
							// fire again until Show runs and the mouse is released.
							if(!this.mouseLock){
								GameInterface.HideAllWindows();
								this.mouseLock = true;
                                MainMenuScene.ChangeSceneToMainMenu();
							}
							break;
						//Logbook
						case 7:
							WindowLogbook.ShowSubjectsList();
							break;
						case 10:
							WindowInventory.ShowInventoryList();
							break;
						case 11:
							// Shifts the shown logbook range by one entry and keeps its length; 11
							// moves back and 12 moves forward.
							WindowLogbook.indexFinish--;
							WindowLogbook.indexStart--;
							break;
						case 12:
							WindowLogbook.indexFinish++;
							WindowLogbook.indexStart++;
							break;
						//Bank
						case 13:
							WindowBank.Withdrawal();
							break;
						case 14:
							WindowBank.IncreaseCredit();
							break;
						case 15:
							WindowBank.DecreaseCredit();
							break;
						case 16:
							WindowBank.TakeCredit();
							break;
						case 17:
							WindowBank.ReturnCredit();
							break;
						case 18:
							WindowBank.IncreaseDeposit();
							break;
						case 19:
							WindowBank.DecreaseDeposit();
							break;
						case 20:
							WindowBank.DepositSum();
							break;
						case 24:
							WindowMeeting.ShowNews();
							break;
						//Store
						case 26:
							WindowStore.CoconutTradeMode();
							break;
						case 27:
							WindowStore.RumTradeMode();
							break;
						case 31:
							WindowStore.FruitsTradeMode();
							break;
						case 29:
							WindowStore.BeefTradeMode();
							break;
						case 28:
							WindowStore.TobaccoTradeMode();
							break;
						case 30:
							WindowStore.BricksTradeMode();
							break;
						case 32:
							WindowStore.CannonballsTradeMode();
							break;
						case 33:
							WindowStore.WeaponsTradeMode();
							break;
						case 34:
							MainDatabase.PlayerShip.CalculateCurrentCargo();
							WindowStore.Buy();
							break;
						case 35:
							MainDatabase.PlayerShip.CalculateCurrentCargo();
							WindowStore.Sell();
							break;
						case 36:
							WindowStore.GoBackToStore();
							break;
						//Church
						case 39:
							WindowChurch.IncreaseDonationSum();
							break;
						case 40:
							WindowChurch.DecreaseDonationSum();
							break;
						case 41:
							WindowChurch.DonateDonationSum();
							break;
						case 25:
							WindowBooty.Hide();
							WorldMapScene.ChangeSceneToWorldMap();
							break;
						//Tavern
						case 44:
							WindowTavern.IncreaseHiring();
							break;
						case 45:
							WindowTavern.DecreaseHiring();
							break;
						case 42:
							WindowTavern.HireCrew();
							break;
						case 43:
							WindowTavern.HearTheNews();
							break;
						//Shipyard
						case 46:
							WindowShipyard.RepairShip();
							break;
						case 47:
							WindowShipyard.GalleonTradeMode();
							break;
						case 48:
							WindowShipyard.FleutTradeMode();
							break;
						case 49:
							WindowShipyard.CaravelTradeMode();
							break;
						case 50:
							WindowShipyard.BarqueTradeMode();
							break;
						case 53:
							WindowShipyard.BackToShipyard();
							break;
						case 51:
							WindowShipyard.BuyShip();
							break;
						case 37:
							WindowChurch.Pray();
							break;
						//Main Menu
						case 56:
							Engine.QuitGame();
							break;
						case 54:
							// Once LockButtons is set, cases 54 and 55 stop acting on further
							// presses.
							if(!MainMenuScene.LockButtons){
								Engine3D.Activate();
								MainDatabase.gameStarted = true;
								MainMenuScene.LockButtons = true;
							}
							break;
						case 55:
							if(!MainMenuScene.LockButtons){
								if(MainDatabase.currentColony == 0){
									TownScene.ChangeSceneToSantoDomingoButKeepInfo();
								}else if(MainDatabase.currentColony == 1){
									TownScene.ChangeSceneToPortRoyalButKeepInfo();
								}
								MainMenuScene.LockButtons = true;
							}
							break;
						//Quests
						case 57:
							// Both governor quests log the same French-ship task, naming a
							// different town, and set the same quest flag.
							MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a french ship", "The governor of Santo Domingo\r\nasked me to sink a French ship.\r\nHe will pay me 1000 gold."));
							GameInterface.AlertNewEntry();
							WindowGovernor.Acquired();
							MainDatabase.Quests.destroyFrenchShip = true;
							break;
						case 58:
							MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a french ship", "The governor of Port Royal\r\nasked me to sink a French ship.\r\nHe will pay me 1000 gold."));
							GameInterface.AlertNewEntry();
							WindowGovernor.Acquired();
							MainDatabase.Quests.destroyFrenchShip = true;
							break;
						case 59:
							WindowGovernor.HasLetter();
							// Each letter case takes 1000 from the balance and refreshes the money
							// display, then records the quest flag, the item and a news entry.
							MainDatabase.currentBalance -= 1000;
							MoneyStatus.UpdateBalance();
							MainDatabase.Quests.spanishLetterOfMarque = true;
							GameInterface.AlertNewItem();
							MainDatabase.Items.AddToBase("Document", "A Spanish letter of marque. Allows you\r\n to work for the governor and to\r\n sink enemy ships.", "Sprites/interface/items/document", "Sprites/interface/items/documentOverlay");
							MainDatabase.News.AddToBase("Heard that you became\r\na Spanish privateer.");
							break;
						case 60:
							WindowGovernor.HasLetter();
							MainDatabase.currentBalance -= 1000;
							MoneyStatus.UpdateBalance();
							MainDatabase.Quests.englishLetterOfMarque = true;
							GameInterface.AlertNewItem();
							MainDatabase.Items.AddToBase("Document", "An English letter of marque. Allows you\r\n to work for the governor and to\r\n sink enemy ships.", "Sprites/interface/items/document", "Sprites/interface/items/documentOverlay");
							MainDatabase.News.AddToBase("Heard that you became\r\nan English privateer.");
							break;
					}
				}
				// The shared flag is cleared only on release, so it stays set for as long as the
				// press is held.
				if(Mouse.GetState().LeftButton == ButtonState.Released){
					Button.onClickStatic = false;
				}
			}else{
				// When not pressed, the button shows the hover image if the pointer is over it and
				// a hover image exists, otherwise the idle image, and its own press ends.
				if(buttonImage.MouseOver() && !this.overlayLoc.Equals("null")){
					buttonImage.AssetName = overlayLoc;
				}else{
					buttonImage.AssetName = this.idleLoc;
				}
				this.onClick = false;
				if(Mouse.GetState().LeftButton == ButtonState.Released){
					Button.onClickStatic = false;
				}
			}
		}

        /// <summary>
        /// Shows a hidden button and locks it until the left button is released, so a click still
        /// held from whatever opened it does not press it too.
        /// </summary>
        public virtual void Show(){
            if (!visible)
            {
                RegisterEvents();
                buttonImage.Show();
                visible = true;
                mouseLock = true;
                Engine.GameUpdated += MouseReleaseWait;
            }
		}
		
		
		private void MouseReleaseWait(){
			if(Mouse.GetState().LeftButton == ButtonState.Released){
				this.mouseLock = false;
				Engine.GameUpdated -= MouseReleaseWait;
			}
		}

        /// <summary>
        /// Resets to the idle image so the next Show does not start on the pressed or hover image.
        /// </summary>
        public virtual void Hide(){
            if(visible){
				KillEvents();
				buttonImage.Hide();
				visible = false;
				buttonImage.AssetName = this.idleLoc;
			}
		}
	}
}

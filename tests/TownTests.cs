/*
 * Drives the town screen through the Play helpers the way a player would, by hovering, pressing
 * named buttons, clicking at coordinates and letting frames pass, and then checks the shared
 * MainDatabase state and the texts the windows show. Each test first calls Town() for Santo
 * Domingo or Town(1) for Port Royal, then opens a building or an interface window, works it and
 * closes it. MainDatabase is reached through its type in every test, so its state is shared
 * between tests. Tests that swap the ship, crew or health set them back to a barque with 50 crew
 * at the end.
 */
using System.Linq;
using Xunit;
using static OpenSea.Tests.Play;

namespace OpenSea.Tests
{
    /// <summary>The town's buildings and windows, as a player clicks them (jobs 4 to 15).</summary>
    public class TownTests
    {
        [Fact]
        public void HoverShowsTheCaptionAndTheWindowsXDoesNotOpenTheBuildingUnderIt()
        {
            // The caption sprite is fetched once and reused after the bank closes, so the hall
            // assertions show that the same caption sprite follows the pointer to a new building.
            Town();
            Hover(typeof(TownScene), "bank");
            Sprite caption = Field<Sprite>(typeof(TownScene), "splashBox");
            Assert.True(caption.Visible);
            Assert.Equal("Sprites/scenes/colonyObjects/subinterface/bank", caption.AssetName);
            Press(typeof(TownScene), "bank");
            Assert.True(MainDatabase.InterfaceStatus.windowBankActive);
            // The x lies over the city hall.
            Press(typeof(WindowBank), "closeButton");
            // Five frames give the hover handling time to run after the close. Both window flags
            // are then false, which shows the press on the x shut the bank without also opening
            // the governor window under it.
            Frames(5);
            Assert.False(MainDatabase.InterfaceStatus.windowBankActive);
            Assert.False(MainDatabase.InterfaceStatus.windowGovernorActive);
            Assert.True(caption.Visible);
            Assert.Equal("Sprites/scenes/colonyObjects/subinterface/hall", caption.AssetName);

            // In Port Royal each caption sits just above its own building.
            Town(1);
            foreach (string building in new[] { "store", "shipyard" })
            {
                Hover(typeof(TownScene), building);
                Sprite sprite = Field<Sprite>(typeof(TownScene), building);
                Assert.Equal("Sprites/scenes/colonyObjects/subinterface/" + building, caption.AssetName);
                // The caption must lie at most 30 pixels left of the building's X and at most 50
                // pixels above its Y, and never past the sprite's own corner.
                Assert.InRange(caption.X, sprite.X - 30, sprite.X);
                Assert.InRange(caption.Y, sprite.Y - 50, sprite.Y);
            }
        }

        [Fact]
        public void BankTakesAndReturnsDepositsAndCredits()
        {
            Town();
            Press(typeof(TownScene), "bank");
            int balance = MainDatabase.currentBalance;
            // No amount has been chosen yet, so putting a deposit on must leave the balance as it
            // was.
            Press(typeof(WindowBank), "putOnDeposit");
            Assert.Equal(balance, MainDatabase.currentBalance);
            Press(typeof(WindowBank), "increaseDeposit");
            Press(typeof(WindowBank), "increaseDeposit");
            // Two presses give 200, so each increase adds 100 gold.
            Assert.Equal("Deposit: 200 gold pieces", Text(typeof(WindowBank), "totalDeposit"));
            Press(typeof(WindowBank), "putOnDeposit");
            Assert.Equal(balance - 200, MainDatabase.currentBalance);
            // After the deposit the same text field shows the stored sum for this colony instead
            // of the chosen amount.
            Assert.Equal("Your deposit in Santo Domingo: 200 gp", Text(typeof(WindowBank), "totalDeposit"));
            Press(typeof(WindowBank), "withdrawal");
            Assert.Equal(balance, MainDatabase.currentBalance);
            // A withdrawal pays back the whole deposit: the balance is restored and the Santo
            // Domingo deposit drops to zero.
            Assert.Equal(0, MainDatabase.Banks.depositSantoDomingo);

            Press(typeof(WindowBank), "increaseCredit");
            Press(typeof(WindowBank), "takeCredit");
            // One increase sets a 100 gp credit, which is added to the balance straight away.
            Assert.Equal(balance + 100, MainDatabase.currentBalance);
            Assert.Equal("You must return the credit, total: 100 gp", Text(typeof(WindowBank), "returnCredit"));
            Press(typeof(WindowBank), "returnCreditButton");
            Assert.Equal(balance, MainDatabase.currentBalance);
            // Once the credit is repaid, the take-credit button shows again.
            Assert.True(Shown(typeof(WindowBank), "takeCredit"));
        }

        [Fact]
        public void StoreBuysAndSellsOneUnitAtTheShownPrice()
        {
            Town();
            // Cargo starts at zero coconuts, so the first sell press below has nothing to sell and
            // must not change the balance.
            MainDatabase.CargoGoods.coconutQuantity = 0;
            Press(typeof(TownScene), "store");
            Press(typeof(WindowStore), "coconutButton");
            // Price and stock are read from the Santo Domingo store after the good is chosen, and
            // the window's figures must match them as text.
            int price = MainDatabase.Stores.SantoDomingoStore.coconutPrice, stock = MainDatabase.Stores.SantoDomingoStore.coconutQuantity;
            Assert.Equal(price.ToString(), Text(typeof(WindowStore), "priceNum"));
            Assert.Equal(stock.ToString(), Text(typeof(WindowStore), "inStockNum"));
            Assert.Equal("0", Text(typeof(WindowStore), "cargoNum"));
            Assert.StartsWith("Coconut", Text(typeof(WindowStore), "description"));
            int balance = MainDatabase.currentBalance;
            Press(typeof(WindowStore), "sellButton");
            Assert.Equal(balance, MainDatabase.currentBalance);
            Press(typeof(WindowStore), "buyButton");
            // Buying takes exactly one unit at the shown price: the balance falls by price, store
            // stock by one and cargo goes from 0 to 1.
            Assert.Equal(balance - price, MainDatabase.currentBalance);
            Assert.Equal((stock - 1).ToString(), Text(typeof(WindowStore), "inStockNum"));
            Assert.Equal("1", Text(typeof(WindowStore), "cargoNum"));
            Press(typeof(WindowStore), "sellButton");
            Assert.Equal(balance, MainDatabase.currentBalance);
            // Selling that unit pays the same price back and puts the store's coconut stock back
            // to where it started.
            Assert.Equal(stock, MainDatabase.Stores.SantoDomingoStore.coconutQuantity);
            Press(typeof(WindowStore), "backButton");
            // Back returns to the goods list, where the rum button is shown and the buy button is
            // hidden.
            Assert.True(Shown(typeof(WindowStore), "rumButton"));
            Assert.False(Shown(typeof(WindowStore), "buyButton"));
        }

        [Fact]
        public void TavernHiresWithinFreePlacesAndTellsTheNews()
        {
            Town();
            // A barque holding 50 crew leaves no free places, so after one increase the hire label
            // stays hidden.
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            MainDatabase.PlayerShip.currentCrew = 50;
            MainDatabase.Taverns.willingToServeSantoDomingo = 10;
            Press(typeof(TownScene), "tavern");
            Press(typeof(WindowTavern), "increaseCrewButton");
            Assert.False(Shown(typeof(WindowTavern), "hire"));
            Press(typeof(WindowTavern), "closeButton");

            // The caravel holds 100, as the shipyard test shows, so with 50 crew there are 50 free
            // places.
            MainDatabase.PlayerShip.ChangePlayerShipToCaravel();
            int balance = MainDatabase.currentBalance;
            Press(typeof(TownScene), "tavern");
            Press(typeof(WindowTavern), "increaseCrewButton");
            Press(typeof(WindowTavern), "increaseCrewButton");
            // Two increases pick 2 sailors at 10 gp each, giving 20 gp. The label counts the free
            // places still left after the choice, 50 − 2 = 48, and the 10 willing sailors drop to
            // 8.
            Assert.Equal("Hire 2 of 48 free. Price 20 gp", Text(typeof(WindowTavern), "hire"));
            Assert.Equal("8", Text(typeof(WindowTavern), "willingToServeNum"));
            Press(typeof(WindowTavern), "hireCrewButton");
            Assert.Equal(52, MainDatabase.PlayerShip.currentCrew);
            Assert.Equal(balance - 20, MainDatabase.currentBalance);
            // After hiring, crew is 52 and the free places are 100 − 52 = 48.
            Assert.Equal("You have 48 free places.", Text(typeof(WindowTavern), "freePlaces"));

            // Adding a rumour first makes sure the news list is not empty when the news button is
            // pressed. The text shown must then be one of the list's entries.
            MainDatabase.News.AddToBase("Heard of a rumour.");
            Press(typeof(WindowTavern), "hearTheNewsButton");
            Assert.Contains(Text(typeof(WindowTavern), "newsText"), MainDatabase.News.newsList.Select(n => n.NewsText));
            // The barque with 50 crew is set back for the tests that follow.
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            MainDatabase.PlayerShip.currentCrew = 50;
        }

        [Fact]
        public void ChurchPraysOnceAndTakesDonations()
        {
            Town();
            MainDatabase.playerRespect = 1;
            Press(typeof(TownScene), "church");
            Press(typeof(WindowChurch), "prayButton");
            // Praying raises respect by one, from 1 to 2, and swaps in the passive pray button.
            Assert.Equal(2, MainDatabase.playerRespect);
            Assert.True(Shown(typeof(WindowChurch), "prayPassiveButton"));
            Press(typeof(WindowChurch), "closeButton");
            Press(typeof(TownScene), "church");
            // Reopening the church still shows no active pray button, so prayer works only once
            // here.
            Assert.False(Shown(typeof(WindowChurch), "prayButton"));

            // The balance is fixed at 1000 so the result of the donation can be checked as an
            // exact number.
            int balance = MainDatabase.currentBalance = 1000;
            Press(typeof(WindowChurch), "increaseButton");
            Press(typeof(WindowChurch), "increaseButton");
            Assert.Equal("Total: 200 gp", Text(typeof(WindowChurch), "donationSumText"));
            Press(typeof(WindowChurch), "donateButton");
            Assert.Equal(800, MainDatabase.currentBalance);
            // Two increases give 200 gp. Donating it leaves 1000 − 200 = 800 and lifts respect
            // from 2 to 4.
            Assert.Equal(4, MainDatabase.playerRespect);
            Press(typeof(WindowChurch), "closeButton");
        }

        [Fact]
        public void GovernorIssuesTheLetterGivesTheMissionAndPaysForTheShip()
        {
            Town();
            // The letter flag is cleared and the balance fixed at 3000, so buying the Spanish
            // letter can be seen to cost 1000 (3000 → 2000).
            MainDatabase.Quests.spanishLetterOfMarque = false;
            MainDatabase.currentBalance = 3000;
            Press(typeof(TownScene), "cityHall");
            Assert.True(MainDatabase.InterfaceStatus.windowGovernorActive);
            Press(typeof(WindowGovernor), "issueSpain");
            Assert.Equal(2000, MainDatabase.currentBalance);
            // The letter is added to the inventory as an item titled Document, and the game
            // message reports the new item.
            Assert.Contains(MainDatabase.Items.inventoryBase, i => i.Title.Text == "Document");
            Assert.Equal("New item added", Field<TexturedStringSprite>(typeof(GameInterface), "gameMessage").Text);
            Assert.Equal("I will pay you 1000 gold pieces\r\nif you sink a French ship.", Text(typeof(WindowGovernor), "acquireText"));
            Assert.Contains(MainDatabase.News.newsList, n => n.NewsText.Contains("Spanish privateer"));
            Press(typeof(WindowGovernor), "closeButton");
            Press(typeof(TownScene), "cityHall");
            // Reopening the hall shows the same offer again, so the offer text stays set between
            // visits.
            Assert.Equal("I will pay you 1000 gold pieces\r\nif you sink a French ship.", Text(typeof(WindowGovernor), "acquireText"));

            int notes = MainDatabase.Logbook.noteBase.Count;
            Press(typeof(WindowGovernor), "acquireSpain");
            Assert.True(MainDatabase.Quests.destroyFrenchShip);
            // Accepting the mission sets the destroy-French-ship quest and adds exactly one
            // logbook note.
            Assert.Equal(notes + 1, MainDatabase.Logbook.noteBase.Count);
            Assert.Equal("New entry in the logbook", Field<TexturedStringSprite>(typeof(GameInterface), "gameMessage").Text);
            Press(typeof(WindowGovernor), "closeButton");

            // Opening and hiding the booty window in sunk mode for a French ship completes the
            // mission without a battle.
            WindowBooty.Nationality = "French";
            WindowBooty.OpenUsingSunkMode();
            WindowBooty.Hide();
            Press(typeof(TownScene), "cityHall");
            // The next visit pays the 1000 reward (2000 → 3000). The later visit leaves 3000
            // unchanged, so the reward is paid only once.
            Assert.Equal(3000, MainDatabase.currentBalance);
            Assert.Equal("Well done! Here is your reward.", Text(typeof(WindowGovernor), "acquireText"));
            Press(typeof(WindowGovernor), "closeButton");
            Press(typeof(TownScene), "cityHall");
            Assert.Equal(3000, MainDatabase.currentBalance);
            Press(typeof(WindowGovernor), "closeButton");
        }

        [Fact]
        public void ShipyardRepairsAndSellsShipsAtTheShownPrice()
        {
            Town();
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            MainDatabase.PlayerShip.currentCrew = 50;
            MainDatabase.currentBalance = 1000;
            PlayerShip.Health = 60;
            Press(typeof(TownScene), "shipyard");
            Assert.Equal("Ship's health: 60 / 100", Text(typeof(WindowShipyard), "shipHealth"));
            // Health 60 of 100 leaves 40 points to mend, and the repair cost of 80 works out to 2
            // gp per point.
            Assert.Equal("Repair cost: 80", Text(typeof(WindowShipyard), "repairCost"));
            Press(typeof(WindowShipyard), "repair");
            // Repairing takes the 80 from 1000, leaving 920, and brings health back to 100.
            Assert.Equal(920, MainDatabase.currentBalance);
            Assert.Equal(100, PlayerShip.Health);
            Assert.Equal("Ship's health: 100 / 100", Text(typeof(WindowShipyard), "shipHealth"));

            Press(typeof(WindowShipyard), "barque");
            // The barque is the ship already owned, so only the passive buy button is offered for
            // it.
            Assert.True(Shown(typeof(WindowShipyard), "buyShipPassive"));
            Press(typeof(WindowShipyard), "goBack");
            Press(typeof(WindowShipyard), "galleon");
            Assert.Equal("Price: 10000", Text(typeof(WindowShipyard), "shipPrice"));
            // The galleon costs 10000, more than the 920 on hand, so its buy button is passive
            // too.
            Assert.True(Shown(typeof(WindowShipyard), "buyShipPassive"));
            Press(typeof(WindowShipyard), "goBack");
            Press(typeof(WindowShipyard), "caravel");
            Assert.Equal("Max crew: 100", Text(typeof(WindowShipyard), "maxCrew"));
            Assert.Equal("Price: 400", Text(typeof(WindowShipyard), "shipPrice"));
            Press(typeof(WindowShipyard), "buyShip");
            // The caravel costs 400: 920 − 400 = 520. After the purchase its buy button also turns
            // passive.
            Assert.Equal(520, MainDatabase.currentBalance);
            Assert.Equal("caravel", MainDatabase.PlayerShip.shipType);
            Assert.True(Shown(typeof(WindowShipyard), "buyShipPassive"));
            Press(typeof(WindowShipyard), "goBack");
            Press(typeof(WindowShipyard), "fleut");
            Assert.Equal("Price: 300", Text(typeof(WindowShipyard), "shipPrice"));
            MainDatabase.PlayerShip.currentCrew = 100;
            Press(typeof(WindowShipyard), "buyShip");
            // The fleut costs 300: 520 − 300 = 220. Crew raised to 100 is cut to 80 when the fleut
            // is bought.
            Assert.Equal(220, MainDatabase.currentBalance);
            Assert.Equal(80, MainDatabase.PlayerShip.currentCrew);
            Press(typeof(WindowShipyard), "closeButton");

            // A ship bought instead of a repair comes whole, with nothing left to pay for.
            PlayerShip.Health = 250;
            Press(typeof(TownScene), "shipyard");
            Assert.Equal("Repair cost: 100", Text(typeof(WindowShipyard), "repairCost"));
            Press(typeof(WindowShipyard), "barque");
            Press(typeof(WindowShipyard), "buyShip");
            Press(typeof(WindowShipyard), "goBack");
            Assert.Equal("Repair cost: 0", Text(typeof(WindowShipyard), "repairCost"));
            Press(typeof(WindowShipyard), "closeButton");
            // The barque, 50 crew and health 100 are restored for the tests that follow.
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            MainDatabase.PlayerShip.currentCrew = 50;
            PlayerShip.Health = 100;
        }

        [Fact]
        public void PrisonIsNotAvailable()
        {
            Town();
            Press(typeof(TownScene), "prison");
            Assert.True(Shown(typeof(WindowPrison), "notAvailable"));
            // The prison window shows only a notice. Closing it clears the prison window flag.
            Assert.Equal("Not available in this version", Text(typeof(WindowPrison), "notAvailable"));
            Press(typeof(WindowPrison), "closeButton");
            Assert.False(MainDatabase.InterfaceStatus.windowPrisonActive);
        }

        [Fact]
        public void CargoRelationsAndShipSlideUpWithTheirFiguresAndAwayOnX()
        {
            Town();
            // Beef is set to 15 so the cargo window has a known figure to show, with kilograms as
            // the unit.
            MainDatabase.CargoGoods.beefQuantity = 15;
            Press(typeof(GameInterface), "cargoButton");
            Sprite cargo = Field<Sprite>(typeof(WindowCargo), "windowImage");
            // The cargo window starts below y 600. After 120 frames it has slid up to rest between
            // y 176 and 180.
            Assert.True(cargo.Y > 600);
            Frames(120);
            Assert.InRange(cargo.Y, 176, 180);
            Assert.Equal("15 kg", Text(typeof(WindowCargo), "beefQuantity"));
            Press(typeof(WindowCargo), "closeButton");
            // After close and another 120 frames, the flag is false and the sprite is hidden. The
            // slide out must end before the window counts as closed.
            Frames(120);
            Assert.False(MainDatabase.InterfaceStatus.windowCargoActive);
            Assert.False(cargo.Visible);

            Press(typeof(GameInterface), "relationsButton");
            Frames(120);
            // In this starting state the relations window reports war with France and peace with
            // Spain.
            Assert.Equal("War", Text(typeof(WindowRelations), "franceStatus"));
            Assert.Equal("Peace", Text(typeof(WindowRelations), "spainStatus"));
            Press(typeof(WindowRelations), "closeButton");
            Frames(120);
            Assert.False(MainDatabase.InterfaceStatus.windowRelationsActive);

            Press(typeof(GameInterface), "shipButton");
            Frames(120);
            // The ship window shows current health over the maximum of 100, and the type of the
            // barque the earlier tests set back.
            Assert.Equal(PlayerShip.Health + " / 100", Text(typeof(WindowShip), "health"));
            Assert.Equal("barque", Text(typeof(WindowShip), "shipType"));
            Press(typeof(WindowShip), "closeButton");
            Frames(120);
            Assert.False(MainDatabase.InterfaceStatus.windowShipActive);
        }

        [Fact]
        public void LogbookPagesFourNotesAndShowsOne()
        {
            Town();
            // The note list is padded to at least six entries so the notes fill more than one page
            // of four.
            while (MainDatabase.Logbook.noteBase.Count < 6)
                MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Note", "Text of a note"));
            Press(typeof(GameInterface), "logbookButton");
            Frames(120);
            var notes = MainDatabase.Logbook.noteBase;
            // The first page shows notes 0 to 3, hides note 4 and has no backward button. Forward
            // moves to notes 4 and 5.
            Assert.True(notes[3].ButtonImage.Visible);
            Assert.False(notes[4].ButtonImage.Visible);
            Assert.False(Shown(typeof(WindowLogbook), "backward"));
            Press(typeof(WindowLogbook), "forward");
            Assert.False(notes[0].ButtonImage.Visible);
            Assert.True(notes[4].ButtonImage.Visible);
            Press(typeof(WindowLogbook), "backward");
            Assert.True(notes[0].ButtonImage.Visible);

            // The click lands 100 pixels right of and 15 pixels below the third note's button
            // corner, inside the button. It opens that note's text and hides the list.
            Click(notes[2].ButtonImage.X + 100, notes[2].ButtonImage.Y + 15);
            Assert.Equal(notes[2].Log, Text(typeof(WindowLogbook), "theLog"));
            Assert.False(notes[0].ButtonImage.Visible);
            Press(typeof(WindowLogbook), "back");
            // Two frames after back, the list is visible again and the note text is gone.
            Frames(2);
            Assert.True(notes[0].ButtonImage.Visible);
            Assert.False(Shown(typeof(WindowLogbook), "theLog"));
            Press(typeof(WindowLogbook), "closeButton");
            Frames(120);
        }

        [Fact]
        public void InventoryShowsAnItemsDescriptionAndGoesBack()
        {
            Town();
            Press(typeof(GameInterface), "inventoryButton");
            Frames(120);
            // The first four items are expected in this order, with the parrot at index 0.
            InventoryItem parrot = MainDatabase.Items.inventoryBase[0];
            Assert.Equal("Parrot", parrot.Title.Text);
            Assert.Equal(new[] { "Parrot", "Book", "Mixture", "Map" }, MainDatabase.Items.inventoryBase.Take(4).Select(i => i.Title.Text));
            // The click lands 32 pixels into the parrot's button on each axis. It shows the
            // parrot's description and a back button in place of the item list.
            Click(parrot.ButtonImage.X + 32, parrot.ButtonImage.Y + 32);
            Assert.Equal("A parrot which you found in the jungle.", Text(typeof(WindowInventory), "theItemInfo"));
            Assert.True(Shown(typeof(WindowInventory), "back"));
            Assert.False(parrot.ButtonImage.Visible);
            Press(typeof(WindowInventory), "back");
            Assert.True(parrot.ButtonImage.Visible);
            Assert.False(Shown(typeof(WindowInventory), "theItemInfo"));
            Press(typeof(WindowInventory), "closeButton");
            Frames(120);
        }

        [Fact]
        public void MainMenuFromTheGameResumesInTheSameTown()
        {
            Town(1);
            Press(typeof(GameInterface), "menuButton");
            // Until waits for the menu's resume button to appear. The town background must be
            // hidden by then.
            Until(() => Shown(typeof(MainMenuScene), "resumeGameButton"));
            Assert.False(Field<Sprite>(typeof(TownScene), "townBg").Visible);
            Frames(60);
            Press(typeof(MainMenuScene), "resumeGameButton");
            // Resuming waits for the town background to show again. The colony stays 1 and the
            // background is Port Royal's, so the game returns to the town it left rather than the
            // default one.
            Until(() => Field<Sprite>(typeof(TownScene), "townBg").Visible);
            Assert.Equal(1, MainDatabase.currentColony);
            Assert.Equal("Sprites/scenes/portRoyal", Field<Sprite>(typeof(TownScene), "townBg").AssetName);
            Assert.False(Shown(typeof(MainMenuScene), "resumeGameButton"));
        }
    }
}

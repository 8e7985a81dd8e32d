/*
 * Checks the game's rules for stores, banks, taverns, the church, the calendar, money, inventory,
 * news, collision, sprites, boarding, booty and encounters. Each test drives the game through the
 * Play helpers, presses named controls and then reads private fields or shown text back by name.
 * All tests share the static state in MainDatabase, so most of them end by restoring the balance,
 * crew, respect or date they changed. Dice replaces MainDatabase.random with a Force callback so
 * that chosen rolls are fixed and the results can be checked exactly.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;
using static OpenSea.Tests.Play;

namespace OpenSea.Tests
{
    /// <summary>The rules the jobs rest on, with their limits and refusals.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Finds a static non-public method by name and invokes it, casting the result to T. If the
        /// method is renamed, made public or made an instance method, GetMethod returns null and
        /// the call throws a NullReferenceException.
        /// </summary>
        static T Call<T>(Type type, string method, params object[] arguments)
        {
            return (T)type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, arguments);
        }

        [Fact]
        public void StorePricesStepDownWithStock()
        {
            Start();
            // Each Force call takes the next entry, so the order in which Update rolls its goods
            // decides which stock each good gets; a ninth roll would run past the array and throw.
            int[] stock = { 10, 50, 26, 1, 10, 1, 70, 50 };
            int roll = 0;
            MainDatabase.random = new Dice { Force = (min, max) => stock[roll++] };
            MainDatabase.Stores.SantoDomingoStore.Update();
            // Six prices are checked against eight rolled stocks, so a change in the pricing steps
            // or in the roll order shows up here.
            Assert.Equal(25, MainDatabase.Stores.SantoDomingoStore.tobaccoPrice);
            Assert.Equal(2, MainDatabase.Stores.SantoDomingoStore.rumPrice);
            Assert.Equal(5, MainDatabase.Stores.SantoDomingoStore.beefPrice);
            Assert.Equal(500, MainDatabase.Stores.SantoDomingoStore.coconutPrice);
            Assert.Equal(4, MainDatabase.Stores.SantoDomingoStore.cannonballsPrice);
            Assert.Equal(6, MainDatabase.Stores.SantoDomingoStore.weaponsPrice);
        }

        [Fact]
        public void StoreRefusesBuyingIntoAFullHoldOrFromEmptyStockAndSellingFromAnEmptyHold()
        {
            Town();
            // The barque is the hold these checks are made against; with 35 beef aboard, the rum
            // purchase below is refused.
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            MainDatabase.CargoGoods.rumQuantity = 0;
            MainDatabase.CargoGoods.beefQuantity = 35;
            Press(typeof(TownScene), "store");
            Press(typeof(WindowStore), "rumButton");
            // The balance is captured after rum is selected, so every refusal below must leave it
            // exactly as it was.
            int balance = MainDatabase.currentBalance;
            Press(typeof(WindowStore), "buyButton");
            Assert.Equal(0, MainDatabase.CargoGoods.rumQuantity);
            Assert.Equal(balance, MainDatabase.currentBalance);
            // Freeing hold space while the store has no rum shows that an empty stock refuses the
            // purchase on its own.
            MainDatabase.CargoGoods.beefQuantity = 15;
            MainDatabase.Stores.SantoDomingoStore.rumQuantity = 0;
            Press(typeof(WindowStore), "buyButton");
            Assert.Equal(0, MainDatabase.CargoGoods.rumQuantity);
            // Rum in the hold is 0 here, so the sale must change neither the store's rum nor the
            // balance.
            Press(typeof(WindowStore), "sellButton");
            Assert.Equal(0, MainDatabase.Stores.SantoDomingoStore.rumQuantity);
            Assert.Equal(balance, MainDatabase.currentBalance);
            // Nor is a unit sold on credit.
            MainDatabase.Stores.SantoDomingoStore.rumQuantity = 5;
            // At 30 a unit with a balance of 20, not even one unit is affordable, so the purchase
            // adds nothing and takes nothing.
            MainDatabase.Stores.SantoDomingoStore.rumPrice = 30;
            MainDatabase.currentBalance = 20;
            Press(typeof(WindowStore), "buyButton");
            Assert.Equal(0, MainDatabase.CargoGoods.rumQuantity);
            Assert.Equal(20, MainDatabase.currentBalance);
            Press(typeof(WindowStore), "closeButton");
            // Restores the shared balance that other tests begin from.
            MainDatabase.currentBalance = 1000;
        }

        [Fact]
        public void EachColonyKeepsItsOwnDepositAndCreditAndThePickStaysWithin0To1000()
        {
            Town();
            MainDatabase.Banks.depositSantoDomingo = 300;
            MainDatabase.Banks.creditPortRoyal = 0;
            MainDatabase.Banks.depositPortRoyal = 0;
            Press(typeof(TownScene), "bank");
            // Town() opens Santo Domingo, so this colony's own deposit is shown, with the colony
            // named in the text.
            Assert.Equal("Your deposit in Santo Domingo: 300 gp", Text(typeof(WindowBank), "totalDeposit"));
            Press(typeof(WindowBank), "closeButton");

            // Town(1) is Port Royal, whose deposit was set to 0; its text has a different wording
            // from Santo Domingo's.
            Town(1);
            Press(typeof(TownScene), "bank");
            Assert.Equal("Deposit: 0 gold pieces", Text(typeof(WindowBank), "totalDeposit"));
            Press(typeof(WindowBank), "decreaseDeposit");
            // The sum is unsigned and stays at 0 when decreased from 0, instead of wrapping
            // around.
            Assert.Equal(0u, WindowBank.depositSum);
            // Twelve steps would pass 1000, so this shows that the credit pick stops at the 1000
            // limit.
            for (int i = 0; i < 12; i++)
                WindowBank.IncreaseCredit();
            Assert.Equal("Take: 1000 gold pieces", Text(typeof(WindowBank), "credit"));
            int balance = MainDatabase.currentBalance;
            Press(typeof(WindowBank), "takeCredit");
            Assert.Equal(1000, MainDatabase.Banks.creditPortRoyal);
            Assert.Equal(balance + 1000, MainDatabase.currentBalance);
            // Taking credit in Port Royal changes only Port Royal's credit; Santo Domingo's
            // deposit and credit are untouched.
            Assert.Equal(300, MainDatabase.Banks.depositSantoDomingo);
            Assert.Equal(0, MainDatabase.Banks.creditSantoDomingo);
            Press(typeof(WindowBank), "returnCreditButton");
            // Returning the credit takes the full 1000 back, so the balance is what it was before
            // the credit was taken.
            Assert.Equal(balance, MainDatabase.currentBalance);
            Press(typeof(WindowBank), "closeButton");
            MainDatabase.Banks.depositSantoDomingo = 0;
        }

        [Fact]
        public void TavernHiresNoMoreThanTheFreePlacesOrThoseWilling()
        {
            Town();
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            // With the barque, 48 crew and 10 willing, four increases stop at 2 hires, because
            // only two places are free.
            MainDatabase.PlayerShip.currentCrew = 48;
            MainDatabase.Taverns.willingToServeSantoDomingo = 10;
            Press(typeof(TownScene), "tavern");
            for (int i = 0; i < 4; i++)
                Press(typeof(WindowTavern), "increaseCrewButton");
            // The free count is what would be left after this hire: 48 + 2 + 0 = 50, and the price
            // is 10 per man, so 2 men cost 20.
            Assert.Equal("Hire 2 of 0 free. Price 20 gp", Text(typeof(WindowTavern), "hire"));
            // Two decreases take the pick of 2 back to zero before the window closes.
            Press(typeof(WindowTavern), "decreaseCrewButton");
            Press(typeof(WindowTavern), "decreaseCrewButton");
            Press(typeof(WindowTavern), "closeButton");

            MainDatabase.PlayerShip.currentCrew = 20;
            MainDatabase.Taverns.willingToServeSantoDomingo = 1;
            Press(typeof(TownScene), "tavern");
            Press(typeof(WindowTavern), "increaseCrewButton");
            Press(typeof(WindowTavern), "increaseCrewButton");
            // With only one man willing, the two increases stop at 1; 20 + 1 + 29 = 50 places, and
            // the price is 10.
            Assert.Equal("Hire 1 of 29 free. Price 10 gp", Text(typeof(WindowTavern), "hire"));
            // The willing count shown is the 1 willing minus the 1 picked.
            Assert.Equal("0", Text(typeof(WindowTavern), "willingToServeNum"));
            Press(typeof(WindowTavern), "closeButton");
            MainDatabase.PlayerShip.currentCrew = 50;
        }

        [Fact]
        public void RespectIsCappedAt10AndTheTavernsFollowIt()
        {
            Start();
            // ResumePray is called first so that prayer is allowed at the start, whatever earlier
            // tests have done.
            WindowChurch.ResumePray();
            MainDatabase.playerRespect = 2;
            MainDatabase.Taverns.willingToServeSantoDomingo = 20;
            MainDatabase.Taverns.willingToServePortRoyal = 8;
            WindowChurch.Pray();
            Assert.Equal(3, MainDatabase.playerRespect);
            // Praying raises respect by one and multiplies each colony's willing count by 1.5: 20
            // becomes 30 and 8 becomes 12.
            Assert.Equal(30, MainDatabase.Taverns.willingToServeSantoDomingo);
            Assert.Equal(12, MainDatabase.Taverns.willingToServePortRoyal);
            // The next full town change lets the player pray again, at one respect less.
            WindowChurch.ResumePray();
            // ResumePray undoes all three changes exactly, so the values return to 2, 20 and 8.
            Assert.Equal(2, MainDatabase.playerRespect);
            Assert.Equal(20, MainDatabase.Taverns.willingToServeSantoDomingo);
            Assert.Equal(8, MainDatabase.Taverns.willingToServePortRoyal);

            MainDatabase.currentBalance = 2000;
            MainDatabase.playerRespect = 9;
            for (int i = 0; i < 5; i++)
                WindowChurch.IncreaseDonationSum();
            WindowChurch.DonateDonationSum();
            // Five increases make a donation of 500 (2000 - 1500 = 500); respect starts at 9 and
            // stops at the cap of 10.
            Assert.Equal(10, MainDatabase.playerRespect);
            Assert.Equal(1500, MainDatabase.currentBalance);

            // A donation of the whole balance is refused.
            MainDatabase.currentBalance = 100;
            WindowChurch.IncreaseDonationSum();
            WindowChurch.DonateDonationSum();
            Assert.Equal(100, MainDatabase.currentBalance);
            // Restores the respect and balance that the other tests expect.
            MainDatabase.playerRespect = 1;
            MainDatabase.currentBalance = 1000;
        }

        /// <summary>
        /// Worked cases: April has 30 days, so 31 4 rolls to 1 5 and 30 4 stays; February 1667 has
        /// 28 days, so 29 2 rolls to 1 3; day 32 of December starts 1 1 1668.
        /// </summary>
        [Theory]
        [InlineData(32, 1, 1667, "1 2 1667")]
        [InlineData(31, 4, 1667, "1 5 1667")]
        [InlineData(30, 4, 1667, "30 4 1667")]
        [InlineData(29, 2, 1667, "1 3 1667")]
        [InlineData(32, 12, 1667, "1 1 1668")]
        public void TheDateRollsOverAtEachMonthsLengthAndTheYearAfterDecember(int day, int month, int year, string expected)
        {
            Start();
            MainDatabase.currentDay = day;
            MainDatabase.currentMonth = month;
            MainDatabase.currentYear = year;
            DateStatus.UpdateDate();
            // The date is compared as day, month and year separated by spaces, with no padding.
            Assert.Equal(expected, MainDatabase.currentDay + " " + MainDatabase.currentMonth + " " + MainDatabase.currentYear);
            string[] date = expected.Split(' ');
            // The display shows two day digits, and a one-digit day is led by -1; for "1 2 1667"
            // the shown text must end with "-1 1 2 1 6 6 7".
            string day2 = date[0].Length == 1 ? "-1 " + date[0] : date[0][0] + " " + date[0][1];
            Assert.EndsWith(day2 + " " + date[1] + " " + string.Join(" ", date[2].ToCharArray()), Shows());
            // Puts the shared date back at 15 3 1667, which the voyage tests count their days
            // from.
            MainDatabase.currentDay = 15;
            MainDatabase.currentMonth = 3;
            MainDatabase.currentYear = 1667;
            DateStatus.UpdateDate();
        }

        [Fact]
        public void MoneyShowsSixDigitsClampedTo0And999999AndMovesWithTheBar()
        {
            Town();
            // UpdateBalance clamps the balance itself and does not only clamp the display: -50 is
            // stored as 0.
            MainDatabase.currentBalance = -50;
            MoneyStatus.UpdateBalance();
            Assert.Equal(0, MainDatabase.currentBalance);
            // The six money digits are led by -1 in each place above the highest digit, so 0 shows
            // as five -1 entries and then 0.
            Assert.StartsWith("-1 -1 -1 -1 -1 0 ", Shows());
            MainDatabase.currentBalance = 1234567;
            MoneyStatus.UpdateBalance();
            Assert.Equal(999999, MainDatabase.currentBalance);
            Assert.StartsWith("9 9 9 9 9 9 ", Shows());

            GameInterface.ChangeToSeaMapMode();
            Sprite first = Field<Sprite>(typeof(MoneyStatus), "DigitN0"), second = Field<Sprite>(typeof(MoneyStatus), "DigitN1");
            // The first digit sits at x 410 in sea map mode and at x 310 in town mode, and the
            // digits stay packed side by side, each starting where the previous texture ends.
            Assert.Equal(410, first.X);
            Assert.Equal(first.X + first.SpriteTexture.Width, second.X);
            GameInterface.ChangeToTownMode();
            Assert.Equal(310, first.X);
            MainDatabase.currentBalance = 1000;
            MoneyStatus.UpdateBalance();
        }

        [Fact]
        public void InventoryAddsIntoTheNextSlotAndRemovingShiftsTheRestBack()
        {
            Start();
            var items = MainDatabase.Items.inventoryBase;
            // The inventory always holds 8 slots, and unused ones carry the title "Empty"; the
            // test needs at least two of them empty.
            int count = items.Count(i => i.Title.Text != "Empty");
            MainDatabase.Items.AddToBase("Compass", "A brass compass.", "Sprites/interface/items/map", "Sprites/interface/items/mapOverlay");
            MainDatabase.Items.AddToBase("Spyglass", "A long spyglass.", "Sprites/interface/items/map", "Sprites/interface/items/mapOverlay");
            Assert.Equal(8, items.Count);
            Assert.Equal("Compass", items[count].Title.Text);
            // An added item fills the first empty slot, and its Order matches its index in the
            // list.
            Assert.Equal(count + 1, items[count + 1].Order);
            MainDatabase.Items.RemoveFromBase("Compass");
            Assert.Equal(8, items.Count);
            // Removing Compass moves Spyglass back into its slot and renumbers it, while the list
            // keeps 8 entries and the freed slot appears as Empty at the end.
            Assert.Equal("Spyglass", items[count].Title.Text);
            Assert.Equal(count, items[count].Order);
            Assert.Equal("Empty", items[7].Title.Text);
            MainDatabase.Items.RemoveFromBase("Spyglass");
            Assert.Equal(count, items.Count(i => i.Title.Text != "Empty"));
        }

        [Fact]
        public void NewsExpiresAfterFiveDays()
        {
            Start();
            MainDatabase.News.newsList.Clear();
            MainDatabase.News.AddToBase("Old news");
            // Four updates age the old news without removing it, so both items remain after the
            // fresh one is added.
            for (int day = 0; day < 4; day++)
                MainDatabase.News.UpdateNews();
            MainDatabase.News.AddToBase("Fresh news");
            Assert.Equal(2, MainDatabase.News.newsList.Count);
            // On the fifth update the old news is dropped and the fresh news, updated only once,
            // stays.
            MainDatabase.News.UpdateNews();
            Assert.Equal(new[] { "Fresh news" }, MainDatabase.News.newsList.Select(n => n.NewsText));
            WindowTavern.HearTheNews();
            Assert.Equal("Fresh news", Text(typeof(WindowTavern), "newsText"));
            MainDatabase.News.newsList.Clear();
            WindowTavern.HearTheNews();
            // With no news in the list, the tavern shows this fixed line.
            Assert.Equal("Nothing interesting happened", Text(typeof(WindowTavern), "newsText"));
        }

        [Fact]
        public void TexturesCollideOnlyWhereOpaquePixelsOverlap()
        {
            Start();
            Color[,] ship = CollectionOfMethods.TextureTo2DArray(Texture("Textures/ship"));
            Color[,] ball = CollectionOfMethods.TextureTo2DArray(Texture("Textures/cannonball"));
            Color[,] clear = CollectionOfMethods.TextureTo2DArray(Texture("Sprites/interface/numbers/-1"));
            // The ship is turned a quarter turn about its local point (40, 20), placed at (100,
            // 100). Screen (x, y) then maps back to ship-local (y - 60, 120 - x).
            Matrix shipAt = Matrix.CreateTranslation(-40, -20, 0) * Matrix.CreateRotationZ(MathHelper.Pi / 2) * Matrix.CreateTranslation(100, 100, 0);
            // The ball's corner at (96, 130) lies at ship-local (70, 24), inside the ship's
            // bounds, and the two textures overlap there.
            Assert.True(CollectionOfMethods.TexturesCollide(ball, Matrix.CreateTranslation(96, 130, 0), ship, shipAt));
            // At (130, 96) the ball maps to ship-local y of -10 or less, above the ship's texture,
            // so no pixel can overlap.
            Assert.False(CollectionOfMethods.TexturesCollide(ball, Matrix.CreateTranslation(130, 96, 0), ship, shipAt));
            // This texture sits inside the ship's bounds at local (36, 24) but is expected not to
            // collide, so overlapping bounds alone do not count as a hit.
            Assert.False(CollectionOfMethods.TexturesCollide(clear, Matrix.CreateTranslation(96, 96, 0), ship, shipAt));
        }

        [Fact]
        public void ASpriteDrawsWithinItsLimitsAndIsNotUnderTheMouseBeforeItHasATexture()
        {
            Town();
            Sprite sprite = new Sprite(0f);
            sprite.X = 100;
            sprite.Y = 200;
            MouseAt(110, 210);
            // The point (110, 210) is inside where the sprite would be drawn, yet MouseOver is
            // false while no texture is set.
            Assert.False(sprite.MouseOver());
            Frames(1, true);
            // Records the screen colour 35 below the sprite's top before any texture is drawn, as
            // a reference for the clipping check.
            uint below = Color(new System.Drawing.Bitmap(Play.Game.GraphicsDevice.BackBuffer), 130, 235);
            // A lower HeightLimit clips the picture at the bottom instead of squashing it.
            sprite.AssetName = "Sprites/scenes/colonyObjects/buildings/bank1";
            sprite.HeightLimit = 20;
            Frames(1, true);
            var screen = new System.Drawing.Bitmap(Play.Game.GraphicsDevice.BackBuffer);
            // Screen (130, 210) is texture pixel (30, 10) offset by the sprite's position (100,
            // 200).
            Assert.Equal(Pixel("Sprites/scenes/colonyObjects/buildings/bank1", 30, 10), Color(screen, 130, 210));
            // Row 35 lies past the 20-pixel limit, so the screen there must keep its earlier
            // colour.
            Assert.Equal(below, Color(screen, 130, 235));
            sprite.Hide();
        }

        [Fact]
        public void BoardingLossesFallWithWeaponsPerMan()
        {
            Start();
            MainDatabase.PlayerShip.currentCrew = 20;
            // Each triple is weapons, player loss rate, enemy loss rate for 20 crew: 20 weapons,
            // one a man, give 1 and 4; 10, one for two men, give 2 and 3; 9 give 3 and 2; none
            // give 4 and 1.
            foreach (var rates in new[] { new[] { 20, 1, 4 }, new[] { 10, 2, 3 }, new[] { 9, 3, 2 }, new[] { 0, 4, 1 } })
            {
                MainDatabase.CargoGoods.weaponsQuantity = rates[0];
                Assert.Equal(rates[1], Call<byte>(typeof(WindowBoarding), "PlayerCrewKilledRate"));
                Assert.Equal(rates[2], Call<byte>(typeof(WindowBoarding), "EnemyCrewKilledRate"));
            }
            // A well-armed crew loses at most 4 a second and kills up to 19; each man lost drops a weapon.
            MainDatabase.CargoGoods.weaponsQuantity = 20;
            MainDatabase.EnemyShip.currentCrew = 30;
            // Every roll returns one less than its max, the top of each range, so the losses below
            // are fixed.
            MainDatabase.random = new Dice { Force = (min, max) => max - 1 };
            Call<object>(typeof(WindowBoarding), "AttackEachOther");
            // The player loses 4 (20 to 16), weapons drop by the same 4, and the enemy loses 19
            // (30 to 11).
            Assert.Equal(16, MainDatabase.PlayerShip.currentCrew);
            Assert.Equal(16, MainDatabase.CargoGoods.weaponsQuantity);
            Assert.Equal(11, MainDatabase.EnemyShip.currentCrew);
            MainDatabase.PlayerShip.currentCrew = 50;
            MainDatabase.CargoGoods.weaponsQuantity = 20;
        }

        [Fact]
        public void BootyNeverExceedsTheEnemysHold()
        {
            Start();
            MainDatabase.EnemyShip.ChangeEnemyShipToBarque();
            int rolls = 0;
            // Only the first eight rolls are forced to the top of their range; later rolls get
            // null from Force.
            MainDatabase.random = new Dice { Force = (min, max) => rolls++ < 8 ? max - 1 : (int?)null };
            Call<object>(typeof(WindowBooty), "GenerateBootyNumbers", 1);
            string[] names = { "rum", "tobacco", "beef", "coconut", "bricks", "fruits", "boardingWeapons", "cannonWeapons" };
            // Sums the booty of the eight goods, reading each int field whose name is the good
            // plus "QuantityInt".
            int total = names.Sum(n => Field<int>(typeof(WindowBooty), n + "QuantityInt"));
            // More than eight rolls show that generation kept rolling after the forced ones, but
            // the total still stays within the barque's 50.
            Assert.True(rolls > 8);
            Assert.InRange(total, 0, 50);
        }

        [Fact]
        public void EncountersAreAtWarOrPeaceByTheRelationsAndPiratesAlwaysFight()
        {
            Start();
            // Each case is the roll on 1 to 6, England's relation and whether an attack is
            // offered: 4 at peace gives news, 4 at war gives an attack, and 5 gives an attack even
            // at peace.
            foreach (var meeting in new[] { new object[] { 4, "Peace", false }, new object[] { 4, "War", true }, new object[] { 5, "Peace", true } })
            {
                MainDatabase.Relations.England = (string)meeting[1];
                MainDatabase.random = new Dice { Force = (min, max) => min == 1 && max == 6 ? (int)meeting[0] : (int?)null };
                WindowMeeting.Show();
                // The attack and ask-for-news buttons are never shown together; exactly one of
                // them appears.
                Assert.Equal((bool)meeting[2], Shown(typeof(WindowMeeting), "attackButton"));
                Assert.Equal(!(bool)meeting[2], Shown(typeof(WindowMeeting), "askForNewsButton"));
                WindowMeeting.Hide();
            }
            // The last case rolled 5 and left the nationality set to Pirate, which is why the
            // attack was offered despite peace.
            Assert.Equal("Pirate", WindowBooty.Nationality);
            MainDatabase.Relations.England = "Peace";
        }
    }
}

/*
 * Holds the game's shared state as static fields, grouped in nested types that serve only as
 * namespaces, so every part of the program reads and writes the same values without passing
 * objects around. Alongside plain data it carries the routines that reroll that data: store stock
 * and prices, tavern willingness, enemy ship stats and crew, news expiry, and a fixed eight-slot
 * inventory. A ship type change copies a preset from Constants into the player or enemy fields.
 * Derived totals such as the player's current cargo change only when their method is called.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace OpenSea
{
    /// <summary>
    /// No instance is ever needed, since every member here is static.
    /// </summary>
    struct MainDatabase
    {
        /// <summary>
        /// A single shared instance; separate Random objects created close together can get the
        /// same time-based seed and produce the same sequence.
        /// </summary>
        public static Random random = new Random();
        public static Matrix viewMatrix, projectionMatrix;

        // What day is it?
        public static int currentBalance = 1000;
        public static int currentDay = 15;
        public static int currentMonth = 3;
        public static int currentYear = 1667;
        public static byte currentColony = 0;

        // Banks
        public struct Banks
        {
            public static int depositSantoDomingo = 0;
            public static int creditSantoDomingo = 0;

            public static int depositPortRoyal = 0;
            public static int creditPortRoyal = 0;
        }

        // Waves
        public struct Waves
        {
            public static byte santoDomingoBeach = 0;
        }

        // Cannonballs
        public struct Cannonballs
        {
            public static List<Cannonball> cannonBalls = new List<Cannonball>();
            public static List<Cannonball> ToRemove = new List<Cannonball>();
        }

        // Quests
        public struct Quests
        {
            public static bool spanishLetterOfMarque = false;
            public static bool englishLetterOfMarque = false;
            public static bool destroyFrenchShip = false;
            public static bool destroyedFrenchShip = false;
        }

        // News
        public struct News
        {
            /// <summary>
            /// Entries stay in the order AddToBase appended them; UpdateNews is the only place here
            /// that takes them out.
            /// </summary>
            public static List<NewsLog> newsList = new List<NewsLog>();
            /// <summary>
            /// Scratch list of indices marked during UpdateNews; it is empty between calls.
            /// </summary>
            public static List<int> toRemove = new List<int>();

            public static void AddToBase(string text)
            {
                newsList.Add(new NewsLog(text));
            }

            /// <summary>
            /// Advances each news entry once and then drops those that have expired. Indices are
            /// gathered first because removing from newsList inside the foreach would make the
            /// enumeration throw on its next step.
            /// </summary>
            public static void UpdateNews()
            {       
                if (newsList.Count > 0)
                {
                    // ind moves in step with the foreach, so it always equals newsLog's index in
                    // newsList.
                    int ind = 0;
                    foreach (NewsLog newsLog in newsList)
                    {
                        newsLog.Update();
                        // Checked right after Update, so an entry leaves on the same call that
                        // brings ExpiryDays to exactly 0.
                        if (newsLog.ExpiryDays == 0)
                        {
                            toRemove.Add(ind);
                        }
                        ind++;
                    }
                }

                if (toRemove.Count > 0)
                {
                    // Indices were collected in ascending order, so removing from the last back
                    // keeps the earlier ones valid; removing 1 first and then 3 would take out the
                    // item that was at 4.
                    for (int i = toRemove.Count - 1; i >= 0; i--)
                    {
                        newsList.RemoveAt(toRemove[i]);
                    }
                    // Cleared so the next call starts with no stale indices.
                    toRemove.Clear();
                }
            }
        }

        // Cargo to load
        public struct CargoGoods
        {
            /// <summary>
            /// Starting hold is 15 beef, 10 cannonballs and 20 weapons; PlayerShip.currentCargo is
            /// summed from these fields.
            /// </summary>
            public static int tobaccoQuantity = 0;
            public static int rumQuantity = 0;
            public static int beefQuantity = 15;
            public static int coconutQuantity = 0;
            public static int bricksQuantity = 0;
            public static int fruitsQuantity = 0;
            public static int cannonballsQuantity = 10;
            public static int weaponsQuantity = 20;
        }

        // Player respect
        public static byte playerRespect = 1;
        /// <summary>
        /// Respect has a floor of 1, so a call at 1 changes nothing. Because Taverns.Update
        /// multiplies by respect, this floor keeps tavern willingness above zero whenever the roll
        /// is.
        /// </summary>
        public static void DecreasePlayerRespect()
        {
            if (MainDatabase.playerRespect > 1)
            {
                playerRespect--;
            }
        }

        // Taverns
        public struct Taverns
        {
            public static int willingToServeSantoDomingo = 0;
            public static int willingToServePortRoyal = 0;

            public static void Update()
            {
                // A random roll times respect; a roll of 7 with respect 3 gives 21. Each colony
                // rolls separately, so the two values usually differ.
                willingToServeSantoDomingo = CollectionOfMethods.RandomNumber(1, 15) * MainDatabase.playerRespect;
                willingToServePortRoyal = CollectionOfMethods.RandomNumber(1, 15) * MainDatabase.playerRespect;
            }
        }

        // Stores
        public struct Stores
        {
            // Santo Domingo
            public struct SantoDomingoStore
            {
                public static int tobaccoQuantity = 0;
                public static int rumQuantity = 0;
                public static int beefQuantity = 0;
                public static int coconutQuantity = 0;
                public static int bricksQuantity = 0;
                public static int fruitsQuantity = 0;
                public static int cannonballsQuantity = 0;
                public static int weaponsQuantity = 0;

                // cost logic for Santo Domingo
                public static int tobaccoPrice = 0;
                public static int rumPrice = 0;
                public static int beefPrice = 0;
                public static int coconutPrice = 0;
                public static int bricksPrice = 0;
                public static int fruitsPrice = 0;
                public static int cannonballsPrice = 0;
                public static int weaponsPrice = 0;

                /// <summary>
                /// Rerolls every stock level and then derives each price from the new level, so the
                /// quantity lines must run before the price lines.
                /// </summary>
                public static void Update()
                {
                    tobaccoQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    rumQuantity = CollectionOfMethods.RandomNumber(50, 100);
                    beefQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    coconutQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    bricksQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    fruitsQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    cannonballsQuantity = CollectionOfMethods.RandomNumber(70, 200);
                    weaponsQuantity = CollectionOfMethods.RandomNumber(50, 150);

                    // Integer division happens before the multiply, so prices fall in steps: 20
                    // tobacco gives 50 / 20 = 2, times 5 = 10, and anything from 26 to 50 gives 1,
                    // times 5 = 5. A larger stock never gives a higher price.
                    tobaccoPrice = ((50 / tobaccoQuantity) * 5);
                    // Rum has no multiplier: a stock of 50 gives 2 and anything from 51 to 100
                    // gives 1.
                    rumPrice = ((100 / rumQuantity));
                    beefPrice = ((50 / beefQuantity) * 5);
                    // Coconut and fruit ranges start at 1; a stock of 1 gives 50 / 1 × 10 = 500,
                    // the highest price these formulas produce.
                    coconutPrice = ((50 / coconutQuantity) * 10);
                    bricksPrice = ((50 / bricksQuantity) * 5);
                    fruitsPrice = ((50 / fruitsQuantity) * 10);
                    // Cannonballs from 70 to 100 give 200 / q = 2, times 2 = 4; above 100 the
                    // price is 2.
                    cannonballsPrice = ((200 / cannonballsQuantity) * 2);
                    // Weapons at 50 give 150 / 50 = 3, times 2 = 6; from 51 to 75 the price is 4,
                    // and above that it is 2.
                    weaponsPrice = ((150 / weaponsQuantity) * 2);
                }
            }

            // Port Royal
            public struct PortRoyalStore
            {
                public static int tobaccoQuantity = 0;
                public static int rumQuantity = 0;
                public static int beefQuantity = 0;
                public static int coconutQuantity = 0;
                public static int bricksQuantity = 0;
                public static int fruitsQuantity = 0;
                public static int cannonballsQuantity = 0;
                public static int weaponsQuantity = 0;

                // cost logic for Port Royal
                public static int tobaccoPrice = 0;
                public static int rumPrice = 0;
                public static int beefPrice = 0;
                public static int coconutPrice = 0;
                public static int bricksPrice = 0;
                public static int fruitsPrice = 0;
                public static int cannonballsPrice = 0;
                public static int weaponsPrice = 0;

                /// <summary>
                /// Same ranges and formulas as SantoDomingoStore.Update, rolled separately, so each
                /// store gets its own stock and prices.
                /// </summary>
                public static void Update()
                {
                    tobaccoQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    rumQuantity = CollectionOfMethods.RandomNumber(50, 100);
                    beefQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    coconutQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    bricksQuantity = CollectionOfMethods.RandomNumber(10, 50);
                    fruitsQuantity = CollectionOfMethods.RandomNumber(1, 50);
                    cannonballsQuantity = CollectionOfMethods.RandomNumber(70, 200);
                    weaponsQuantity = CollectionOfMethods.RandomNumber(50, 150);

                    tobaccoPrice = ((50 / tobaccoQuantity) * 5);
                    rumPrice = ((100 / rumQuantity));
                    beefPrice = ((50 / beefQuantity) * 5);
                    coconutPrice = ((50 / coconutQuantity) * 10);
                    bricksPrice = ((50 / bricksQuantity) * 5);
                    fruitsPrice = ((50 / fruitsQuantity) * 10);
                    cannonballsPrice = ((200 / cannonballsQuantity) * 2);
                    weaponsPrice = ((150 / weaponsQuantity) * 2);
                }
            }
        }

        // Relations
        public struct Relations
        {
            /// <summary>
            /// Plain strings, so any comparison against them must match the exact text "War" or
            /// "Peace".
            /// </summary>
            public static string France = "War";
            public static string England = "Peace";
            public static string Spain = "Peace";
            public static string Holland = "War";
        }

        // Player ship
        public struct PlayerShip
        {
            /// <summary>
            /// Ship stats stay at zero until a ChangePlayerShipTo method copies in a preset.
            /// </summary>
            public static int maxCargo = 0;
            public static int cannonsPower = 0;
            /// <summary>
            /// This total is taken once from the CargoGoods starting values (15 + 10 + 20 = 45);
            /// after cargo changes it stays stale until CalculateCurrentCargo runs.
            /// </summary>
            public static int currentCargo = CargoGoods.beefQuantity + CargoGoods.tobaccoQuantity + CargoGoods.rumQuantity +
                CargoGoods.coconutQuantity + CargoGoods.fruitsQuantity + CargoGoods.bricksQuantity + CargoGoods.weaponsQuantity +
                CargoGoods.cannonballsQuantity; 
            /// <summary>
            /// Crew starts at 50 and is left alone by the ship-type methods.
            /// </summary>
            public static int currentCrew = 50;
            public static int maxCrew = 0;
            public static int maxHealth = 0;
            public static float accelerationRate = 0.0f;
            public static float maxSpeed = 0.0f;
            /// <summary>
            /// Null until a ChangePlayerShipTo method runs.
            /// </summary>
            public static string shipType;

            /// <summary>
            /// Must be called after any CargoGoods quantity changes; from the starting 45, raising
            /// rumQuantity by 5 shows as 50 only once this runs.
            /// </summary>
            public static void CalculateCurrentCargo()
            {
                currentCargo = CargoGoods.beefQuantity + CargoGoods.tobaccoQuantity + CargoGoods.rumQuantity +
                CargoGoods.coconutQuantity + CargoGoods.fruitsQuantity + CargoGoods.bricksQuantity + CargoGoods.weaponsQuantity +
                CargoGoods.cannonballsQuantity;
            }

            /// <summary>
            /// Each ChangePlayerShipTo method overwrites the same seven fields from one
            /// Constants.ShipTypes preset. currentCrew and currentCargo are not checked against the
            /// new maxima.
            /// </summary>
            public static void ChangePlayerShipToGalleon()
            {
                accelerationRate = Constants.ShipTypes.Galleon.accelerationRate;
                maxSpeed = Constants.ShipTypes.Galleon.maxSpeed;
                maxCargo = Constants.ShipTypes.Galleon.maxCargo;
                cannonsPower = Constants.ShipTypes.Galleon.cannonsPower;
                maxCrew = Constants.ShipTypes.Galleon.maxCrew;
                maxHealth = Constants.ShipTypes.Galleon.maxHealth;
                shipType = Constants.ShipTypes.Galleon.name;
            }

            public static void ChangePlayerShipToFleut()
            {
                accelerationRate = Constants.ShipTypes.Fleut.accelerationRate;
                maxSpeed = Constants.ShipTypes.Fleut.maxSpeed;
                maxCargo = Constants.ShipTypes.Fleut.maxCargo;
                cannonsPower = Constants.ShipTypes.Fleut.cannonsPower;
                maxCrew = Constants.ShipTypes.Fleut.maxCrew;
                maxHealth = Constants.ShipTypes.Fleut.maxHealth;
                shipType = Constants.ShipTypes.Fleut.name;
            }

            public static void ChangePlayerShipToCaravel()
            {
                accelerationRate = Constants.ShipTypes.Caravel.accelerationRate;
                maxSpeed = Constants.ShipTypes.Caravel.maxSpeed;
                maxCargo = Constants.ShipTypes.Caravel.maxCargo;
                cannonsPower = Constants.ShipTypes.Caravel.cannonsPower;
                maxCrew = Constants.ShipTypes.Caravel.maxCrew;
                maxHealth = Constants.ShipTypes.Caravel.maxHealth;
                shipType = Constants.ShipTypes.Caravel.name;
            }

            public static void ChangePlayerShipToBarque()
            {
                accelerationRate = Constants.ShipTypes.Barque.accelerationRate;
                maxSpeed = Constants.ShipTypes.Barque.maxSpeed;
                maxCargo = Constants.ShipTypes.Barque.maxCargo;
                cannonsPower = Constants.ShipTypes.Barque.cannonsPower;
                maxCrew = Constants.ShipTypes.Barque.maxCrew;
                maxHealth = Constants.ShipTypes.Barque.maxHealth;
                shipType = Constants.ShipTypes.Barque.name;
            }
        }

        // Enemy ships
        public struct EnemyShip
        {
            public static int maxCargo = 0;
            public static int cannonsPower = 0;
            /// <summary>
            /// No initializer, so it is 0 until GenerateCrew or a ChangeEnemyShipTo method runs.
            /// </summary>
            public static int currentCrew;
            public static int maxCrew = 0;
            public static int maxHealth = 0;
            public static float accelerationRate = 0.0f;
            public static float maxSpeed = 0.0f;
            public static string shipType;

            /// <summary>
            /// Rolls crew starting from half the maximum, with integer halving; for maxCrew 41 the
            /// call is RandomNumber(20, 42). It reads the current maxCrew, so a ship type should be
            /// set first, because with the default 0 the call is RandomNumber(0, 1).
            /// </summary>
            public static void GenerateCrew()
            {
                currentCrew = (CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1));
            }

            /// <summary>
            /// Same copy as the player version, followed by a fresh crew roll; maxCrew is assigned
            /// before the roll because the roll reads it.
            /// </summary>
            public static void ChangeEnemyShipToGalleon()
            {
                accelerationRate = Constants.ShipTypes.Galleon.accelerationRate;
                maxSpeed = Constants.ShipTypes.Galleon.maxSpeed;
                maxCargo = Constants.ShipTypes.Galleon.maxCargo;
                cannonsPower = Constants.ShipTypes.Galleon.cannonsPower;
                maxCrew = Constants.ShipTypes.Galleon.maxCrew;
                maxHealth = Constants.ShipTypes.Galleon.maxHealth;
                shipType = Constants.ShipTypes.Galleon.name;
                currentCrew = (CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1));
            }

            public static void ChangeEnemyShipToFleut()
            {
                accelerationRate = Constants.ShipTypes.Fleut.accelerationRate;
                maxSpeed = Constants.ShipTypes.Fleut.maxSpeed;
                maxCargo = Constants.ShipTypes.Fleut.maxCargo;
                cannonsPower = Constants.ShipTypes.Fleut.cannonsPower;
                maxCrew = Constants.ShipTypes.Fleut.maxCrew;
                maxHealth = Constants.ShipTypes.Fleut.maxHealth;
                shipType = Constants.ShipTypes.Fleut.name;
                currentCrew = (CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1));
            }

            public static void ChangeEnemyShipToCaravel()
            {
                accelerationRate = Constants.ShipTypes.Caravel.accelerationRate;
                maxSpeed = Constants.ShipTypes.Caravel.maxSpeed;
                maxCargo = Constants.ShipTypes.Caravel.maxCargo;
                cannonsPower = Constants.ShipTypes.Caravel.cannonsPower;
                maxCrew = Constants.ShipTypes.Caravel.maxCrew;
                maxHealth = Constants.ShipTypes.Caravel.maxHealth;
                shipType = Constants.ShipTypes.Caravel.name;
                currentCrew = (CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1));
            }

            public static void ChangeEnemyShipToBarque()
            {
                accelerationRate = Constants.ShipTypes.Barque.accelerationRate;
                maxSpeed = Constants.ShipTypes.Barque.maxSpeed;
                maxCargo = Constants.ShipTypes.Barque.maxCargo;
                cannonsPower = Constants.ShipTypes.Barque.cannonsPower;
                maxCrew = Constants.ShipTypes.Barque.maxCrew;
                maxHealth = Constants.ShipTypes.Barque.maxHealth;
                shipType = Constants.ShipTypes.Barque.name;
                currentCrew = (CollectionOfMethods.RandomNumber(maxCrew / 2, maxCrew + 1));
            }
        }

        // Boolean values to determine the state of each in-game interface
        public struct InterfaceStatus
        {
            /// <summary>
            /// One independent flag per window, all off at start.
            /// </summary>
            public static bool windowCargoActive = false;
            public static bool windowRelationsActive = false;
            public static bool mainMenuActive = false;
            public static bool windowLogbookActive = false;
            public static bool windowShipActive = false;
            public static bool windowInventoryActive = false;
            public static bool windowTavernActive = false;
            public static bool windowShipyardActive = false;
            public static bool windowStoreActive = false;
            public static bool windowGovernorActive = false;
            public static bool windowChurchActive = false;
            public static bool windowBankActive = false;
            public static bool windowPrisonActive = false;
            /// <summary>
            /// Starts as the byte value of Constants.Placements.InColony.
            /// </summary>
            public static byte placement = (byte)Constants.Placements.InColony;
        }

        // Main game variables for Logbook
        public struct Logbook
        {
            public static List<LogbookSubject> noteBase = new List<LogbookSubject>();
            public static short logQuantity = -1;
        }
        
        // Inventory items
        public static class Items
        {
            /// <summary>
            /// Holds eight slots after the static constructor runs, and neither method below
            /// changes the count: AddToBase swaps one slot in place, and RemoveFromBase removes one
            /// slot and appends another.
            /// </summary>
            public static List<InventoryItem> inventoryBase;

            /// <summary>
            /// Starts at -1. AddToBase writes to the slot at this index, so it has to be between 0
            /// and 7 before a call, because RemoveAt(-1) throws. AddToBase leaves it unchanged, and
            /// RemoveFromBase lowers it by one.
            /// </summary>
            public static short itemsQuantity;

            /// <summary>
            /// Runs once, before Items is first used, and fills the list with eight empty
            /// placeholder items.
            /// </summary>
            static Items()
            {
                inventoryBase = new List<InventoryItem>();
                itemsQuantity = -1;
                for (int i = 0; i < 8; i++)
                {
                    inventoryBase.Add(new InventoryItem("Empty", "", "Sprites/interface/items/empty", "Sprites/interface/items/emptyOverlay"));
                }
            }

            /// <summary>
            /// Replaces the slot at itemsQuantity; removing and then inserting at the same index
            /// keeps every other slot in place. With itemsQuantity 2, the old item at position 2 is
            /// dropped and the new one takes its place.
            /// </summary>
            public static void AddToBase(string title, string text, string loc, string overlayLoc)
            {
                InventoryItem item = new InventoryItem(title, text, loc, overlayLoc);
                inventoryBase.RemoveAt(itemsQuantity);
                inventoryBase.Insert(itemsQuantity, item);
            }

            /// <summary>
            /// Matches on title text, and if several items match, the last one found wins. The slot
            /// to remove comes from the item's Order rather than its list position, so Order must
            /// equal the position for the right slot to go.
            /// </summary>
            public static void RemoveFromBase(string title)
            {
                int index = -1;
                foreach (InventoryItem item in inventoryBase)
                {
                    if (item.Title.Text.Equals(title))
                    {
                        index = item.Order;
                    }
                }
                // Does nothing when no title matched.
                if (!(index <= -1))
                {
                    inventoryBase.RemoveAt(index);

                    // Items after the removed slot have moved down one place, so their Order is
                    // lowered to match; with index 2, the item at Order 5 becomes 4.
                    foreach (InventoryItem item in inventoryBase)
                    {
                        if (item.Order >= index)
                        {
                            item.Order--;
                        }
                    }

                    // The replacement empty slot goes at the end, bringing the list back to eight
                    // entries.
                    inventoryBase.Add(new InventoryItem("Empty", "", "Sprites/interface/items/empty", "Sprites/interface/items/emptyOverlay"));
                    itemsQuantity--;
                }
            }
        }

        // Wind
        public struct Nature
        {
            /// <summary>
            /// Cloud copies this into both of its sprites' Rotation and moves them along its cosine
            /// and sine.
            /// </summary>
            public static float windDirection = 0;
        }

        public struct Route
        {
            public static byte route = (byte)Constants.Routes.SantoDomingoToPortRoyal;
        }

        // Don't draw 3d scene unless you open the game in 3d
        public static bool is3DSceneActive = false;
        // Don't draw 2d camera unless you open a game in 2d
        public static bool is2DCameraActive = false;
        // Is game started?
        public static bool gameStarted = false;
    }
}

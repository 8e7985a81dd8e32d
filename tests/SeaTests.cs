/*
 * Tests the voyage from Santo Domingo to Port Royal: sailing along the route, meetings at sea,
 * cannon battles, wind and clouds, boarding and booty. Sail and Battle start a voyage or a fight
 * with a Dice whose Force callback fixes chosen rolls; tests change the callback partway to steer
 * what happens next. Until and Frames advance the game loop, and the checks read private fields
 * and shown controls by name. Because MainDatabase is shared, tests put the ship type, crew,
 * weapons and date back as they found them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static OpenSea.Tests.Play;

namespace OpenSea.Tests
{
    /// <summary>Sailing, encounters, battles, boarding and booty (jobs 16 to 20).</summary>
    public class SeaTests
    {
        [Fact]
        public void SailingTakesEightDaysAlongTheRouteToPortRoyal()
        {
            Town();
            MainDatabase.currentDay = 15;
            MainDatabase.currentMonth = 3;
            MainDatabase.currentYear = 1667;
            // Every roll on 1 to 4 is forced to 2, and all other ranges get null from Force.
            Sail((min, max) => min == 1 && max == 4 ? 2 : (int?)null);
            Sprite route = Field<Sprite>(typeof(WorldMapScene), "SantoDomingoToPortRoyalRoute");
            // When routeCount reaches 4, four days have passed since the start date of 15, so the
            // day is 19, and the route shows its sd2pr3 frame.
            Until(() => Field<byte>(typeof(WorldMapScene), "routeCount") == 4);
            Assert.True(route.Visible);
            Assert.Equal("Sprites/scenes/map/routes/SantoDomingoToPortRoyal/sd2pr3", route.AssetName);
            // During a voyage the close map button is shown in its passive state.
            Assert.Equal("Sprites/interface/buttons/navbar/closePassive", GameInterface.CloseMapButton.IdleLoc);
            Assert.Equal(19, MainDatabase.currentDay);
            Until(() => MainDatabase.currentColony == 1 && Field<Sprite>(typeof(TownScene), "townBg").Visible);
            // Arrival is eight days after 15 3 1667.
            Assert.Equal("23 3 1667", MainDatabase.currentDay + " " + MainDatabase.currentMonth + " " + MainDatabase.currentYear);
            Assert.Equal("Sprites/scenes/portRoyal", Field<Sprite>(typeof(TownScene), "townBg").AssetName);
            // On arrival the town scene is rebuilt for Port Royal: its background, English flag,
            // its store building and a stocked store.
            Assert.Equal("Sprites/scenes/colonyObjects/englishFlag/", Field<AnimatedSprite>(typeof(TownScene), "nationFlag1").AnimationFolderName);
            Assert.Equal("Sprites/scenes/colonyObjects/buildings/store2", Field<Sprite>(typeof(TownScene), "store").AssetName);
            Assert.True(MainDatabase.Stores.PortRoyalStore.rumQuantity > 0);

            Press(typeof(TownScene), "tavern");
            // The tavern also reads Port Royal's own willing count.
            Assert.Equal(MainDatabase.Taverns.willingToServePortRoyal.ToString(), Text(typeof(WindowTavern), "willingToServeNum"));
        }

        [Fact]
        public void TheCloseMapButtonReturnsToTownWhenNotSailing()
        {
            Town();
            Press(typeof(TownScene), "waves");
            Until(() => Field<Sprite>(typeof(WorldMapScene), "markPortRoyal").Visible && !FadeScene.Faded);
            // Placement 1 is the map; when no voyage is running, closing it goes back to colony 0.
            Assert.Equal(1, MainDatabase.InterfaceStatus.placement);
            Press(typeof(GameInterface), "closeMapButton");
            Until(() => Field<Sprite>(typeof(TownScene), "townBg").Visible);
            Assert.Equal(0, MainDatabase.currentColony);
            Assert.False(Field<Sprite>(typeof(WorldMapScene), "sceneBg").Visible);
        }

        [Fact]
        public void AShipAtPeaceGivesNewsAndTheVoyageGoesOn()
        {
            // A roll of 1 on 1 to 4 causes a meeting, and 2 on 1 to 6 picks a Spanish ship at
            // peace.
            Dice dice = Sail((min, max) => min == 1 && max == 4 ? 1 : min == 1 && max == 6 ? 2 : (int?)null);
            Until(() => Shown(typeof(WindowMeeting), "askForNewsButton"));
            // The meeting happens after the second route step, since routeCount already stands one
            // beyond it.
            Assert.Equal(2, Field<byte>(typeof(WorldMapScene), "routeCount") - 1);
            Assert.Equal("Spain.", Text(typeof(WindowMeeting), "country"));
            Assert.False(Shown(typeof(WindowMeeting), "attackButton"));
            Press(typeof(WindowMeeting), "askForNewsButton");
            Assert.True(Shown(typeof(WindowMeeting), "newsText"));
            // The callback is changed before continuing, so the rest of the voyage rolls 2 on 1 to
            // 4, as in the plain voyage.
            dice.Force = (min, max) => min == 1 && max == 4 ? 2 : (int?)null;
            Press(typeof(WindowMeeting), "continueSailingAfterNewsButton");
            Until(() => MainDatabase.currentColony == 1 && Field<Sprite>(typeof(TownScene), "townBg").Visible);
        }

        [Fact]
        public void AShipAtWarOffersKeepSailingOnlyToStrongerCannons()
        {
            // Rolls of 1 on 1 to 4 and 1 on 1 to 6 give a French ship at war, and 0 on 0 to 4
            // makes it a barque.
            Dice dice = Sail((min, max) => min == 1 && max == 4 ? 1 : min == 1 && max == 6 ? 1 : min == 0 && max == 4 ? 0 : (int?)null);
            Until(() => Shown(typeof(WindowMeeting), "attackButton"));
            Assert.Equal("France.", Text(typeof(WindowMeeting), "country"));
            Assert.Equal("barque.", Text(typeof(WindowMeeting), "shipType"));
            // The player's barque is no stronger than the enemy barque, so Keep sailing is not
            // offered.
            Assert.False(Shown(typeof(WindowMeeting), "keepSailingButton"));

            MainDatabase.PlayerShip.ChangePlayerShipToGalleon();
            // The window is shown again so the choice is worked out anew for the galleon.
            WindowMeeting.Show();
            Assert.True(Shown(typeof(WindowMeeting), "keepSailingButton"));
            dice.Force = (min, max) => min == 1 && max == 4 ? 2 : (int?)null;
            Press(typeof(WindowMeeting), "keepSailingButton");
            // Keep sailing leaves the meeting without a fight, and the voyage goes on to Port
            // Royal.
            Assert.False(Shown(typeof(WindowMeeting), "attackButton"));
            Until(() => MainDatabase.currentColony == 1 && Field<Sprite>(typeof(TownScene), "townBg").Visible);
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
        }

        [Fact]
        public void SeaBattleSteersFiresReloadsAndTakesHits()
        {
            MainDatabase.CargoGoods.cannonballsQuantity = 10;
            Battle();
            // Placement 2 is the sea battle.
            Assert.Equal(2, MainDatabase.InterfaceStatus.placement);
            Vector2 enemyAt = EnemyShip.ShipSprite.Position;
            Hold(Keys.Right, 10);
            // Ten frames of Right give about 0.2 rad, or 0.02 rad a frame; five frames of Left
            // then take off 0.1.
            Assert.InRange(PlayerShip.Rotation, 0.19f, 0.21f);
            Hold(Keys.Left, 5);
            Assert.InRange(PlayerShip.Rotation, 0.09f, 0.11f);
            Assert.NotEqual(enemyAt, EnemyShip.ShipSprite.Position);

            int balls = MainDatabase.Cannonballs.cannonBalls.Count;
            Hold(Keys.A, 1);
            // One left broadside uses three cannonballs (10 to 7) and adds at least three flying
            // balls.
            Assert.Equal(7, MainDatabase.CargoGoods.cannonballsQuantity);
            Assert.True(MainDatabase.Cannonballs.cannonBalls.Count >= balls + 3);
            Sprite bar = Field<Sprite>(typeof(ProgressBar), "middle", GameInterface.LeftCannonsBar);
            // Firing empties the left reload bar to nearly zero.
            Assert.InRange(bar.WidthLimit, 0, 4);
            Hold(Keys.A, 1);
            // A second shot while reloading fires nothing and uses no cannonballs.
            Assert.Equal(7, MainDatabase.CargoGoods.cannonballsQuantity);
            Frames(100);
            // After 100 frames the bar is full again at its width of 200.
            Assert.Equal(200, bar.WidthLimit);
            Hold(Keys.D, 1);
            Assert.Equal(4, MainDatabase.CargoGoods.cannonballsQuantity);

            // The enemy fires its broadside once the player lies in its range, 100 off its side.
            int flying = MainDatabase.Cannonballs.cannonBalls.Count;
            // The enemy is put back 100 above the player on every frame, for up to 400 frames,
            // until its broadside adds a ball.
            Until(() =>
            {
                EnemyShip.ShipSprite.Position = PlayerShip.Position + new Vector2(0, -100);
                return MainDatabase.Cannonballs.cannonBalls.Count > flying;
            }, 400);

            int enemyHealth = EnemyShip.Health;
            // A ball with zero velocity placed on a ship hits it on the next frame.
            new Cannonball(EnemyShip.ShipSprite.Position, Vector2.Zero);
            Frames(1);
            // The enemy loses the player's cannonsPower, and below the player loses the enemy's.
            Assert.Equal(enemyHealth - MainDatabase.PlayerShip.cannonsPower, EnemyShip.Health);
            int health = PlayerShip.Health;
            Sprite healthBar = Field<Sprite>(typeof(ProgressBar), "middle", GameInterface.HealthBar);
            int width = healthBar.WidthLimit;
            new Cannonball(PlayerShip.Position, Vector2.Zero);
            Frames(1);
            Assert.Equal(health - MainDatabase.EnemyShip.cannonsPower, PlayerShip.Health);
            Assert.True(healthBar.WidthLimit < width);
        }

        [Fact]
        public void TheWindDrivesTheShipsAndCloudsAndTheWakeFades()
        {
            Town();
            MainDatabase.PlayerShip.ChangePlayerShipToGalleon();
            Battle();
            MainDatabase.Nature.windDirection = 2.2f;
            // Unit vector of the wind direction set just above, used to predict where the ships
            // and clouds drift.
            Vector2 wind = new Vector2((float)Math.Cos(2.2), (float)Math.Sin(2.2));
            // Weaker in every way, the enemy sails with the wind at its top speed.
            Assert.Equal(2, EnemyShip.BattleState);
            Vector2 enemyAt = EnemyShip.ShipSprite.Position;
            Frames(1);
            Near(enemyAt + wind * MainDatabase.EnemyShip.maxSpeed, EnemyShip.ShipSprite.Position);
            // 2.2 rad off the wind, the player's speed is held at maxSpeed / 1.1.
            Frames(60);
            Assert.InRange(PlayerShip.Speed, MainDatabase.PlayerShip.maxSpeed / 1.1f - 0.01f, MainDatabase.PlayerShip.maxSpeed / 1.1f + 0.01f);

            // Each wake mark leaves the update and the drawing once it has faded.
            int updates = Field<Delegate>(typeof(Engine), "GameUpdated").GetInvocationList().Length;
            int drawn = Field<Delegate>(typeof(Engine), "DrawCamera2D").GetInvocationList().Length;
            Frames(60);
            Assert.InRange(Field<Delegate>(typeof(Engine), "GameUpdated").GetInvocationList().Length, 0, updates);
            Assert.InRange(Field<Delegate>(typeof(Engine), "DrawCamera2D").GetInvocationList().Length, 0, drawn);

            // Clouds drift 0.3 an update along the wind, come back past -1000 and stop when hidden.
            CloudsEngine.Hide();
            CloudsEngine.Show();
            Cloud cloud = Field<Cloud[]>(typeof(CloudsEngine), "clouds")[0];
            Vector2 cloudAt = cloud.CloudSprite.Position;
            Frames(10);
            // Ten updates at 0.3 each move the cloud 3 along the wind.
            Near(cloudAt + wind * 3, cloud.CloudSprite.Position);
            cloud.CloudSprite.X = -999;
            Frames(10);
            // Once past -1000 the cloud returns to its original x and then drifts again for up to
            // 3 in the remaining updates.
            Assert.InRange(cloud.CloudSprite.X, Field<Vector2>(typeof(Cloud), "originalPos", cloud).X - 3, Field<Vector2>(typeof(Cloud), "originalPos", cloud).X);
            CloudsEngine.Hide();
            cloudAt = cloud.CloudSprite.Position;
            Frames(10);
            Assert.Equal(cloudAt, cloud.CloudSprite.Position);
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
        }

        /// <summary>
        /// Compares both coordinates to two decimal places, because the movement is calculated in
        /// floats.
        /// </summary>
        static void Near(Vector2 expected, Vector2 actual)
        {
            Assert.Equal(expected.X, actual.X, 2);
            Assert.Equal(expected.Y, actual.Y, 2);
        }

        [Fact]
        public void SinkingTheEnemyOpensTheBootyAndTheVoyageGoesOn()
        {
            Battle();
            // Setting the enemy's health to 0 is enough to end the battle on the next frame.
            EnemyShip.Health = 0;
            Frames(1);
            Assert.True(Shown(typeof(WindowBooty), "windowImage"));
            Assert.StartsWith("Congratulations! You and your faithful crew \r\nsank the ship.", Text(typeof(WindowBooty), "text"));
            // The player's ship stops being active once the booty window opens.
            Assert.False(Field<bool>(typeof(PlayerShip), "active"));
            foreach (string good in new[] { "rum", "tobacco", "beef", "coconut", "bricks", "fruits", "boardingWeapons", "cannonWeapons" })
                Assert.Equal(Field<int>(typeof(WindowBooty), good + "QuantityInt").ToString(), Text(typeof(WindowBooty), good + "Quantity"));
            Press(typeof(WindowBooty), "continueSailingButton");
            Until(() => Field<Sprite>(typeof(WorldMapScene), "sceneBg").Visible && !FadeScene.Faded);
            Assert.False(Shown(typeof(WindowBooty), "windowImage"));
            // The resumed voyage holds the map: the other port's mark starts no second voyage.
            Press(typeof(WorldMapScene), "markSantoDomingo");
            Assert.Equal(0, MainDatabase.Route.route);
            Assert.False(Field<Sprite>(typeof(WorldMapScene), "PortRoyalToSantoDomingoRoute").Visible);
            Until(() => MainDatabase.currentColony == 1 && Field<Sprite>(typeof(TownScene), "townBg").Visible);
        }

        [Fact]
        public void HealthAtZeroIsGameOverAndLeavingTheAreaReturnsToTheMap()
        {
            Battle();
            // Health 0 shows the game-over picture after one frame.
            PlayerShip.Health = 0;
            Frames(1);
            Assert.True(Field<Sprite>(typeof(GameInterface), "gameOver").Visible);

            Battle();
            Frames(30);
            Assert.True(Field<bool>(typeof(PlayerShip), "active"));
            // At x 1200 the player is outside the battle area, so the ship is deactivated and the
            // voyage returns to the map.
            PlayerShip.Position = new Vector2(1200, 0);
            Frames(1);
            Assert.False(Field<bool>(typeof(PlayerShip), "active"));
            Until(() => Field<Sprite>(typeof(WorldMapScene), "sceneBg").Visible && !FadeScene.Faded);
            Until(() => MainDatabase.currentColony == 1 && Field<Sprite>(typeof(TownScene), "townBg").Visible);
        }

        [Fact]
        public void BoardingIsWonByTheLastCrewStandingAndWritesTheLogbook()
        {
            MainDatabase.Quests.destroyFrenchShip = false;
            MainDatabase.PlayerShip.currentCrew = 50;
            MainDatabase.CargoGoods.weaponsQuantity = 50;
            Battle();
            // 50 armed men against 12 enemies must win the boarding, which starts when the two
            // ships share a position.
            MainDatabase.EnemyShip.currentCrew = 12;
            int notes = MainDatabase.Logbook.noteBase.Count;
            EnemyShip.ShipSprite.Position = PlayerShip.Position;
            Frames(1);
            Assert.True(Field<Sprite>(typeof(WindowBoarding), "windowImage").Visible);
            // Boarding runs in steps over time, so up to 3000 frames are allowed for it to finish.
            Until(() => Shown(typeof(WindowBooty), "windowImage"), 3000);
            Assert.Equal(0, MainDatabase.EnemyShip.currentCrew);
            Assert.True(MainDatabase.PlayerShip.currentCrew > 0);
            // A win adds exactly one logbook note, appended after the existing ones.
            Assert.Equal(notes + 1, MainDatabase.Logbook.noteBase.Count);
            Assert.Equal("Boarded a ship", MainDatabase.Logbook.noteBase[notes].Title.Text);
            Press(typeof(WindowBooty), "continueSailingButton");
            Until(() => MainDatabase.currentColony == 1 && Field<Sprite>(typeof(TownScene), "townBg").Visible);

            MainDatabase.CargoGoods.weaponsQuantity = 0;
            MainDatabase.PlayerShip.currentCrew = 5;
            Battle();
            // Five unarmed men against 200 are wiped out, and losing the whole crew is game over.
            MainDatabase.EnemyShip.currentCrew = 200;
            EnemyShip.ShipSprite.Position = PlayerShip.Position;
            Until(() => MainDatabase.PlayerShip.currentCrew == 0, 3000);
            Frames(1);
            Assert.True(Field<Sprite>(typeof(GameInterface), "gameOver").Visible);
            // Restores the crew and weapons that other tests start from.
            MainDatabase.PlayerShip.currentCrew = 50;
            MainDatabase.CargoGoods.weaponsQuantity = 20;
        }
    }
}

/*
 * Checks the start of the game: the fade from black into the main menu, quitting from the menu,
 * and the new-game intro leading to Santo Domingo. The captures and counts it reads (FirstScreen,
 * MenuScreen, PromptFrames, Arrival, ArrivalScreen, ArrivalShows) are taken by the Play helpers
 * while Start and Town run.
 */
using Xunit;
using static OpenSea.Tests.Play;

namespace OpenSea.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartFadesInFromBlackToTheMainMenu()
        {
            Start();
            System.Drawing.Color first = FirstScreen.GetPixel(170, 280);
            // The first frame is near black where the New Game button later appears.
            Assert.True(first.R < 10 && first.G < 10 && first.B < 10);
            // Each menu point is compared with one pixel of the texture expected there.
            Assert.Equal(Pixel("Sprites/interface/buttons/mainMenu/newGame", 100, 20), Color(MenuScreen, 170, 280));
            Assert.Equal(Pixel("Sprites/interface/buttons/mainMenu/quit", 100, 20), Color(MenuScreen, 170, 390));
            Assert.Equal(Pixel("MainMenu/logo", 100, 20), Color(MenuScreen, 150, 70));
            Assert.Equal(Pixel("MainMenu/lh", 20, 300), Color(MenuScreen, 430, 370));
            Assert.Equal(Pixel("MainMenu/cloud", 100, 20), Color(MenuScreen, 640, 200));
            Assert.Equal(Pixel("MainMenu/lh2", 20, 100), Color(MenuScreen, 20, 640));
            Assert.Equal(Pixel("MainMenu/bg", 20, 20), Color(MenuScreen, 900, 300));
        }

        [Fact]
        public void QuitOnTheMainMenuEndsTheGame()
        {
            Town();
            Press(typeof(GameInterface), "menuButton");
            Until(() => Shown(typeof(MainMenuScene), "quitGameButton"));
            Frames(60);
            Press(typeof(MainMenuScene), "quitGameButton");
            Assert.True(Field<bool>(typeof(Engine), "quit"));
            // Pressing Quit sets the engine's quit flag and makes the Game begin exiting.
            Assert.True(Field<bool>(typeof(Microsoft.Xna.Framework.Game), "exiting", Game));
            // The flag is cleared so later tests can keep running the game.
            Set(typeof(Engine), "quit", false);
        }

        [Fact]
        public void NewGameLeadsThroughTheHarbourIntroToSantoDomingo()
        {
            Town();
            // The camera moves on for about 15 s before the prompt; Enter then fades into the town.
            Assert.InRange(PromptFrames, 840, 900);
            // Balance 1000, date 15 3 1667 and colony 0 on arrival, the values other tests
            // restore.
            Assert.Equal(new[] { 1000, 15, 3, 1667, 0 }, Arrival);
            Assert.Equal(Pixel("Sprites/interface/menu", 30, 30), Color(ArrivalScreen, 30, 30));
            Assert.Equal(Pixel("Sprites/scenes/colonyObjects/buildings/bank1", 5, 5), Color(ArrivalScreen, 535, 150));
            Assert.Equal(Pixel("Sprites/interface/names/Santo_Domingo", 5, 5), Color(ArrivalScreen, 625, 605));
            // Six money digits, two led by -1 for 1000, then the date 1 5 3 1 6 6 7 for 15 3 1667.
            Assert.Equal("-1 -1 1 0 0 0 1 5 3 1 6 6 7", ArrivalShows);
        }
    }
}

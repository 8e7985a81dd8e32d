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
            if (MainDatabase.gameStarted)
                return;
            Frames(60, true);
            Assert.Equal(Pixel("Sprites/interface/buttons/mainMenu/newGame", 100, 20), Screen(170, 280));
            Assert.Equal(Pixel("Sprites/interface/buttons/mainMenu/quit", 100, 20), Screen(170, 390));
            Assert.Equal(Pixel("MainMenu/logo", 100, 20), Screen(150, 70));
            Assert.Equal(Pixel("MainMenu/lh", 20, 300), Screen(430, 370));
        }
    }
}

namespace OpenSea
{
    /// <summary>
    /// Класс, который обеспечивает переход из плавания в локацию
    /// </summary>
    static class FadeScene
    {
        /// <summary>
        /// Черный экран
        /// </summary>
        private static Sprite blackScreen;

        /// <summary>
        /// Состояние затемнения
        /// </summary>
        private static bool faded;

        /// <summary>
        /// Свойства класса
        /// </summary>
        public static bool Faded
        {
            get { return faded; }
            set { faded = value; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        static FadeScene()
        {
            // Drawn on Layer8 (depth 0.04), the lowest depth value of all layers.
            blackScreen = new Sprite(0, 0, Constants.BlackScreen.blackTexture, Constants.Layers.Layer8,
                (byte)Constants.Draws.ImmediateSorting2D);
            // Kept hidden until a fade starts.
            blackScreen.Hide();
        }

        /// <summary>
        /// Метод, который запускает процесс перехода из плавания в локацию
        /// </summary>
        public static void Fade()
        {
            // Town clicks stay frozen while the screen goes dark.
            TownScene.FreezeSubinterface = true;
            // Starts fully transparent; with a step of 5 it reaches 255 after 51 updates, which is
            // why the equality checks meet the limits exactly.
            blackScreen.AlphaValue = Constants.BlackScreen.minOpacity;
            blackScreen.Show();
            // Only FadeInUpdate is added here; it switches itself to FadeOutUpdate when done, so
            // one Fade call darkens and then clears the screen.
            Engine.GameUpdated += FadeInUpdate;
        }

        /// <summary>
        /// Метод, который запускает проявление сцены из черного экрана
        /// </summary>
        public static void FadeFromBlack()
        {
            blackScreen.AlphaValue = Constants.BlackScreen.maxOpacity;
            blackScreen.Show();
            Engine.GameUpdated += FadeOutUpdate;
        }

        /// <summary>
        /// Метод, который делает черную картинку более темной
        /// </summary>
        private static void FadeInUpdate()
        {
            // Stepping stops once 255 is reached; a step that did not divide 255 would skip past
            // the limit.
            if (blackScreen.AlphaValue < Constants.BlackScreen.maxOpacity)
                blackScreen.AlphaValue += Constants.BlackScreen.deltaOpacity;
            else
            {
                // The handler swaps itself for the fade-out handler; Faded is true only while the
                // screen is fully black.
                Engine.GameUpdated -= FadeInUpdate;
                Engine.GameUpdated += FadeOutUpdate;
                faded = true;
            }
        }

        /// <summary>
        /// Метод, который делает черную картинку светлее
        /// </summary>
        private static void FadeOutUpdate()
        {
            // Steps down only while above 0; from 255 this takes 51 updates to reach 0.
            if (blackScreen.AlphaValue <= Constants.BlackScreen.maxOpacity && blackScreen.AlphaValue != Constants.BlackScreen.minOpacity)
                blackScreen.AlphaValue -= Constants.BlackScreen.deltaOpacity;

            // When fully transparent, the handler detaches itself and Faded is cleared.
            if (blackScreen.AlphaValue == Constants.BlackScreen.minOpacity)
            {
                blackScreen.AlphaValue = Constants.BlackScreen.minOpacity;
                Engine.GameUpdated -= FadeOutUpdate;
                faded = false;
            }
        }
    }
}

/*
 * Shows the player's balance as a row of six digit sprites. The static constructor turns
 * MainDatabase.currentBalance into six digit slots and loads one sprite per slot. UpdateBalance
 * repeats the conversion, swaps each sprite's asset name and lays the sprites out again from
 * IndentX plus moneyInfoX, each one placed after the widths of those before it. Converting also
 * clamps MainDatabase.currentBalance, so both paths can write back to the database. Hide and Show
 * toggle all six sprites together.
 */
using Microsoft.Xna.Framework;
using System;
using OpenSea.Constants;

namespace OpenSea
{
    struct MoneyStatus
    {
        /// <summary>
        /// This horizontal shift is used only by UpdateBalance; the positions set in the static
        /// constructor leave it out.
        /// </summary>
        private static int indentX;

        public static int IndentX
        {
            get { return MoneyStatus.indentX; }
            set { MoneyStatus.indentX = value; }
        }

        /// <summary>
        /// Runs on first use of any static member, including the IndentX setter, so the first
        /// layout is made before any IndentX value is stored.
        /// </summary>
        static MoneyStatus()
        {
            MoneyStatus.money = MoneyStatus.ConvertMoneyNumToArray(MainDatabase.currentBalance);
            // Leading unused slots hold -1, so their asset name ends in "-1". For example, 42
            // gives the slots -1, -1, -1, -1, 4, 2.
            MoneyStatus.DigitN0 = new Sprite(InterfaceConsts.moneyInfoX, InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + money[0].ToString(), 0.09f);
            MoneyStatus.DigitN1 = new Sprite(InterfaceConsts.moneyInfoX + MoneyStatus.DigitN0.SpriteTexture.Width, InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + MoneyStatus.money[1].ToString(), 0.09f);
            MoneyStatus.DigitN2 = new Sprite(InterfaceConsts.moneyInfoX + MoneyStatus.DigitN0.SpriteTexture.Width + MoneyStatus.DigitN1.SpriteTexture.Width, InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + MoneyStatus.money[2].ToString(), 0.09f);
            MoneyStatus.DigitN3 = new Sprite(InterfaceConsts.moneyInfoX + MoneyStatus.DigitN0.SpriteTexture.Width + MoneyStatus.DigitN1.SpriteTexture.Width + MoneyStatus.DigitN2.SpriteTexture.Width, InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + MoneyStatus.money[3].ToString(), 0.09f);
            MoneyStatus.DigitN4 = new Sprite(InterfaceConsts.moneyInfoX + MoneyStatus.DigitN0.SpriteTexture.Width + MoneyStatus.DigitN1.SpriteTexture.Width + MoneyStatus.DigitN2.SpriteTexture.Width + MoneyStatus.DigitN3.SpriteTexture.Width, InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + MoneyStatus.money[4].ToString(), 0.09f);
            MoneyStatus.DigitN5 = new Sprite(InterfaceConsts.moneyInfoX + MoneyStatus.DigitN0.SpriteTexture.Width + MoneyStatus.DigitN1.SpriteTexture.Width + MoneyStatus.DigitN2.SpriteTexture.Width + MoneyStatus.DigitN3.SpriteTexture.Width + MoneyStatus.DigitN4.SpriteTexture.Width, InterfaceConsts.moneyInfoY, "Sprites/interface/numbers/" + MoneyStatus.money[5].ToString(), 0.09f);
        }

        private static int[] money;
        private static Sprite DigitN0;
        private static Sprite DigitN1;
        private static Sprite DigitN2;
        private static Sprite DigitN3;
        private static Sprite DigitN4;
        private static Sprite DigitN5;

        /// <summary>
        /// Call after every balance change. X is recomputed because digit textures can differ in
        /// width, and every digit moves with IndentX.
        /// </summary>
        public static void UpdateBalance()
        {          
            money = ConvertMoneyNumToArray(MainDatabase.currentBalance);
            DigitN0.AssetName = "Sprites/interface/numbers/" + money[0].ToString();
            DigitN1.AssetName = "Sprites/interface/numbers/" + money[1].ToString();
            DigitN2.AssetName = "Sprites/interface/numbers/" + money[2].ToString();
            DigitN3.AssetName = "Sprites/interface/numbers/" + money[3].ToString();
            DigitN4.AssetName = "Sprites/interface/numbers/" + money[4].ToString();
            DigitN5.AssetName = "Sprites/interface/numbers/" + money[5].ToString();
            // Each X is the sum of the texture widths of the digits to its left, read after the
            // asset names are changed above.
            DigitN0.X = indentX + InterfaceConsts.moneyInfoX;
            DigitN1.X = indentX + InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width;
            DigitN2.X = indentX + InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width;
            DigitN3.X = indentX + InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width;
            DigitN4.X = indentX + InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width + DigitN3.SpriteTexture.Width;
            DigitN5.X = indentX + InterfaceConsts.moneyInfoX + DigitN0.SpriteTexture.Width + DigitN1.SpriteTexture.Width + DigitN2.SpriteTexture.Width + DigitN3.SpriteTexture.Width + DigitN4.SpriteTexture.Width;
        }
        /// <summary>
        /// Returns six slots, most significant first, with -1 for unused leading places. Digits are
        /// gathered least significant first and the array is then reversed. Above moneyMax every
        /// slot is 9 and the stored balance is set to moneyMax. At or below 0 only the last slot is
        /// 0 and the stored balance is set to 0.
        /// </summary>
        public static int[] ConvertMoneyNumToArray(int c)
        {
            int i = 0;
            int[] m = new int[6];
            for (int t = 0; t < m.Length; t++)
            {
                m[t] = -1;
            }

            if (c > InterfaceConsts.moneyMax)
            {
                for (int t = 0; t < m.Length; t++)
                {
                    m[t] = 9;
                }
                MainDatabase.currentBalance = InterfaceConsts.moneyMax;
            }
            if (c <= 0)
            {
                m[0] = 0;
                MainDatabase.currentBalance = 0;
            }
            // For c <= 0 the loop body never runs, so the single 0 set above is kept.
            if (c <= InterfaceConsts.moneyMax)
            {
                while (c > 0)
                {
                    // Example: c = 305 stores 5, 0, 3 in slots 0 to 2, and the reverse moves them
                    // to slots 5, 4, 3.
                    m[i] = c % 10;
                    c /= 10;
                    i++;
                }
            }

            Array.Reverse(m);
            return m;
        }
        public static void Hide()
        {
            DigitN0.Hide();
            DigitN1.Hide();
            DigitN2.Hide();
            DigitN3.Hide();
            DigitN4.Hide();
            DigitN5.Hide();
        }
        public static void Show()
        {
            DigitN0.Show();
            DigitN1.Show();
            DigitN2.Show();
            DigitN3.Show();
            DigitN4.Show();
            DigitN5.Show();
        }
    }
}

/*
 * Shows the in-game date as a row of sprites: two day digits, a month image and four year digits.
 * Each sprite is placed to the right of the earlier ones by adding up the texture widths already
 * laid out. UpdateDate reads the date from MainDatabase, rolls an overflowing day into the next
 * month and month 13 into the next year, and writes those changes back. It then hides the old
 * sprites and builds new ones. Day sprites must exist before the month sprite, and the month
 * sprite before the year digits, because each position uses the earlier widths.
 */
using System;
using System.Linq;
using OpenSea.Constants;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    struct DateStatus
    {
        static int[] year;
        static int[] day;

        static Sprite yearDigitN0;
        static Sprite yearDigitN1;
        static Sprite yearDigitN2;
        static Sprite yearDigitN3;
        static Sprite dayDigitN0;
        static Sprite dayDigitN1;
        static Sprite monthN;

        static int indentX;

        public static int IndentX
        {
            get { return indentX; }
            set { indentX = value; }
        }

        /// <summary>
        /// This runs on first use of the type, so MainDatabase must already hold a date. It also
        /// makes sure the sprites exist before Show or Hide is called.
        /// </summary>
        static DateStatus()
        {
            indentX = 0;
            UpdateDate();
        }

        public static void UpdateDate()
        {
            // This call may advance MainDatabase.currentMonth, which is why the month wrap below
            // is checked afterwards.
            day = ConvertDayNumToArray(MainDatabase.currentDay);

            SetDigitsDay(day[0], day[1]);

            // The old month sprite is hidden so it stops drawing before its replacement is
            // created.
            if (monthN != null)
                monthN.Hide();

            // Month 13 is wrapped to January of the next year.
            if (MainDatabase.currentMonth > 12)
            {
                MainDatabase.currentDay = 1;
                MainDatabase.currentMonth = 1;
                MainDatabase.currentYear++;
            }

            monthN = new Sprite(InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + InterfaceConsts.monthInfoIndentX + indentX, InterfaceConsts.dateInfoY, "Sprites/interface/months/" + MainDatabase.currentMonth, 0.09f);

            year = ConvertYearNumToArray(MainDatabase.currentYear);

            SetDigitsYear(year[0], year[1], year[2], year[3]);
        }

        public static void SetDigitsYear(int n0, int n1, int n2, int n3)
        {
            // The four year digits are always created together, so testing the first one shows
            // whether the others exist.
            if (yearDigitN0 != null)
            {
                yearDigitN0.Hide();
                yearDigitN1.Hide();
                yearDigitN2.Hide();
                yearDigitN3.Hide();
            }

            yearDigitN0 = new Sprite(indentX + InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + InterfaceConsts.yearInfoIndentX, InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[0], 0.09f);
            yearDigitN1 = new Sprite(indentX + InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + InterfaceConsts.yearInfoIndentX + yearDigitN0.SpriteTexture.Width, InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[1], 0.09f);
            yearDigitN2 = new Sprite(indentX + InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + InterfaceConsts.yearInfoIndentX + yearDigitN0.SpriteTexture.Width + yearDigitN1.SpriteTexture.Width, InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[2], 0.09f);
            yearDigitN3 = new Sprite(indentX + InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width + dayDigitN1.SpriteTexture.Width + monthN.SpriteTexture.Width + InterfaceConsts.yearInfoIndentX + yearDigitN0.SpriteTexture.Width + yearDigitN1.SpriteTexture.Width + yearDigitN2.SpriteTexture.Width, InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + year[3], 0.09f);
        }

        public static void SetDigitsDay(int n0, int n1)
        {
            if (dayDigitN0 != null)
            {
                dayDigitN0.Hide();
                dayDigitN1.Hide();
            }

            dayDigitN0 = new Sprite(indentX + InterfaceConsts.dateInfoX, InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + day[0], 0.09f);
            dayDigitN1 = new Sprite(indentX + InterfaceConsts.dateInfoX + dayDigitN0.SpriteTexture.Width, InterfaceConsts.dateInfoY, "Sprites/interface/numbers/" + day[1], 0.09f);
        }

        public static int[] ConvertYearNumToArray(int c)
        {
            int i = 0;
            int[] number = new int[4];
            // Digits are written least significant first into slots preset to -1, then the array
            // is reversed. For example, 1650 fills [0, 5, 6, 1] and returns [1, 6, 5, 0], while
            // 650 returns [-1, 6, 5, 0]. Values of 0, below 0 or above 9999 leave all four slots
            // at -1.
            for (int j = 0; j < number.Length; j++) number[j] = -1;
            if (c <= 9999)
            {
                for (; c > 0; i++)
                {
                    number[i] = (c % 10);
                    c = c / 10;
                }
            }
            Array.Reverse(number);
            return number;
        }

        public static int[] ConvertDayNumToArray(int c)
        {
            int i = 0;
            int[] number = new int[2];
            for (int j = 0; j < number.Length; j++) number[j] = -1;
            // A day past the month's length resets to 1 and advances the month, both locally and
            // in MainDatabase: day 32 of month 1 becomes day 1 of month 2. February always allows
            // 28 days. The month checks run in sequence, but after a rollover c is 1, so no later
            // check fires again.
            if (MainDatabase.currentMonth == 1 || MainDatabase.currentMonth == 3 || MainDatabase.currentMonth == 5 || MainDatabase.currentMonth == 7 || MainDatabase.currentMonth == 8 || MainDatabase.currentMonth == 10 || MainDatabase.currentMonth == 12)
            {
                if (c > 31)
                {
                    c = 1;
                    MainDatabase.currentDay = 1;
                    MainDatabase.currentMonth++;
                }
            }
            if (MainDatabase.currentMonth == 4 || MainDatabase.currentMonth == 6 || MainDatabase.currentMonth == 9 || MainDatabase.currentMonth == 11)
            {
                if (c > 30)
                {
                    c = 1;
                    MainDatabase.currentDay = 1;
                    MainDatabase.currentMonth++;
                }
            }
            if (MainDatabase.currentMonth == 2)
            {
                if (c > 28)
                {
                    c = 1;
                    MainDatabase.currentDay = 1;
                    MainDatabase.currentMonth++;
                }
            }
            // The digit split works as for the year: day 7 returns [-1, 7] and day 15 returns [1,
            // 5].
            if (c <= 99)
            {
                for (; c > 0; i++)
                {
                    number[i] = c % 10;
                    c = c / 10;
                }
            }
            Array.Reverse(number);
            return number;
        }
        
        public static void Hide()
        {
            yearDigitN0.Hide();
            yearDigitN1.Hide();
            yearDigitN2.Hide();
            yearDigitN3.Hide();
            dayDigitN0.Hide();
            dayDigitN1.Hide();
            monthN.Hide();
        }

        public static void Show()
        {
            yearDigitN0.Show();
            yearDigitN1.Show();
            yearDigitN2.Show();
            yearDigitN3.Show();
            dayDigitN0.Show();
            dayDigitN1.Show();
            monthN.Show();
        }
    }
}

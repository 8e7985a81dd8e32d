/*
 * Runs the inventory window as a sliding panel driven by the engine's per-frame update.
 * OpenAnimated sets the Opening mode and subscribes UpdateContent to Engine.GameUpdated. Each
 * frame, UpdateContent moves the background sprite, changes the mode, and calls DrawContent, which
 * re-anchors the close button and either the item grid or the item-info text to the window's
 * current position. ShowItemInfo and ShowInventoryList switch between the grid and the description
 * of one entry of MainDatabase.Items.inventoryBase. Hide unsubscribes, clears the interface flags
 * and resets position and state for the next opening.
 */
namespace OpenSea
{
    /// <summary>
    ///  Класс, работающий с окном инвентаря
    /// </summary>
    static class WindowInventory
    {
        /// <summary>
        /// Спрайт окна
        /// </summary>
        private static Sprite windowImage;

        /// <summary>
        /// Кнопка закрытия окна
        /// </summary>
        private static Button closeButton;

        /// <summary>
        /// Режим окна
        /// </summary>
        private static byte windowMode;

        /// <summary>
        /// Текущее состояние показа
        /// </summary>
        private static byte currentState;

        /// <summary>
        /// Информация о предмете инвентаря
        /// </summary>
        private static StringSprite theItemInfo;

        /// <summary>
        /// Кнопка возвращения в главный просмотр инвентаря
        /// </summary>
        private static Button back;

        /// <summary>
        /// Статический конструктор
        /// </summary>
        static WindowInventory()
        {
            // The first access to this class loads the default font through
            // ContentConsts.theContentManager, so that manager must already be assigned by then.
            windowMode = (byte)Constants.WindowModes.Closed;
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowY,
                            Constants.InterfaceConsts.inventoryWinBg, Constants.Layers.Layer5);
            windowImage.Hide();

            // The Y given here is replaced on every frame by DrawContent, which places the button
            // at windowImage.Y + closeButtonY.
            closeButton = new Button(Constants.SpritesLocs.closeButton, Constants.SpritesLocs.closeButton,
                          Constants.InterfaceConsts.windowX + Constants.InterfaceConsts.closeButtonX, 999, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();

            // The back button is placed relative to the window.
            back = new Button(Constants.SpritesLocs.backButton, Constants.SpritesLocs.backButton,
                                windowImage.X + Constants.InterfaceConsts.backX, windowImage.Y + Constants.InterfaceConsts.backY, (byte) Constants.Buttons.BackToInventory);
            back.Hide();

            // The text is replaced with the item info when an item is shown.
            theItemInfo = new StringSprite(windowImage.X + Constants.InterfaceConsts.logX, windowImage.Y + Constants.InterfaceConsts.logY, "", 
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>(Constants.InterfaceConsts.defaultFont),
                Constants.InterfaceConsts.colorInfo_2);
            theItemInfo.Hide();

            currentState = (byte)Constants.InventoryStates.InventoryList;
        }

        /// <summary>
        /// Метод, регистрирующий события
        /// </summary>
        public static void RegisterEvents()
        {
            // Each call adds one more subscription, so calling this twice without KillEvents would
            // run UpdateContent twice per frame and double the sliding speed.
            Engine.GameUpdated += UpdateContent;
        }

        /// <summary>
        /// Метод, удаляющий события (необходимо, чтобы иначе методы отработали несколько раз)
        /// </summary>
        public static void KillEvents()
        {
            Engine.GameUpdated -= UpdateContent;
        }

        /// <summary>
        /// Метод, который обновляет внутренее содержание в зависимости от состояния окна
        /// </summary>
        private static void UpdateContent()
        {
            // In Closed mode nothing is updated. Hide sets Closed and also unsubscribes the
            // handler.
            if (windowMode != (byte)Constants.WindowModes.Closed)
                switch (windowMode)
                {
                    case (byte)Constants.WindowModes.Opening:
                    {
                        windowImage.Y -= Constants.InterfaceConsts.windowSpeed;
                        // This is a fall of 470 px at 5 px per frame: from the constructor's Y of
                        // 650 the window reaches 180 after 94 frames. Later openings start from
                        // gameHeight instead, because Hide resets Y to that value.
                        if (windowImage.Y <= Constants.InterfaceConsts.windowMinY) windowMode = (byte)Constants.WindowModes.Static;
                        DrawContent();
                        break;
                    }
                    case (byte)Constants.WindowModes.Disappearing:
                    {
                        windowImage.Y += Constants.InterfaceConsts.windowSpeed;
                        // The strict comparison lets the window move fully below the screen edge
                        // before it is closed.
                        if (windowImage.Y > Constants.ContentConsts.gameHeight)
                        {
                            // Hide resets Y, mode and state. DrawContent below then runs once
                            // more, on the already hidden sprites.
                            Hide();
                            windowMode = (byte) Constants.WindowModes.Closed;
                        }
                        DrawContent();
                        break;
                    }
                    case (byte)Constants.WindowModes.Static:
                    {
                        // Only a click in Static mode starts closing, so clicks while the window
                        // is still sliding are ignored.
                        if (closeButton.OnClick) windowMode = (byte)Constants.WindowModes.Disappearing;
                        DrawContent();
                        break;
                    }
                }
        }

        /// <summary>
        /// Вспомогательный метод изменения внутреннего состояния окна инвентаря
        /// </summary>
        private static void DrawContent()
        {
            // The close button follows the window as it slides.
            closeButton.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.closeButtonY;

            // Both branches place children relative to windowImage, so the grid or the info text
            // slides along with the window.
            switch (currentState)
            {
                case (byte) Constants.InventoryStates.InventoryList:
                    ListDrawing();
                    break;
                case (byte) Constants.InventoryStates.TheItemInfo:
                    InfoDrawing();
                    break;
            }
        }

        /// <summary>
        /// Показ списка предметов инвентаря
        /// </summary>
        public static void ShowInventoryList()
        {
            currentState = (byte)Constants.InventoryStates.InventoryList;
            theItemInfo.Hide();
            back.Hide();
            foreach (var item in MainDatabase.Items.inventoryBase)
                item.Show();
        }

        /// <summary>
        /// Информация о конкретном предмете инвентаря с номером
        /// </summary>
        /// <param name="num">Номер предмета</param>
        public static void ShowItemInfo(short num)
        {
            // These are positioned before being shown, so they do not appear for a frame at a
            // stale position.
            theItemInfo.X = windowImage.X + Constants.InterfaceConsts.logX;
            theItemInfo.Y = windowImage.Y + Constants.InterfaceConsts.logY;
            back.ButtonImage.X = windowImage.X + Constants.InterfaceConsts.backX;
            back.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.backY;

            foreach (var item in MainDatabase.Items.inventoryBase)
                item.Hide();

            currentState = (byte) Constants.InventoryStates.TheItemInfo;
            theItemInfo.Show();
            back.Show();
            // num indexes inventoryBase directly, so it must lie in 0..Count-1.
            theItemInfo.Text = MainDatabase.Items.inventoryBase[num].Info;
        }

        /// <summary>
        /// Метод, открывающий окно с эффектом анимации
        /// </summary>
        public static void OpenAnimated()
        {
            // Show draws the grid once immediately. After that, UpdateContent takes over in the
            // Opening mode.
            windowMode = (byte)Constants.WindowModes.Opening;
            Show();
        }

        /// <summary>
        /// Метод, открывающий окно
        /// </summary>
        private static void Show()
        {
            RegisterEvents();
            // This flag and FreezeSubinterface are set here and cleared together in Hide.
            MainDatabase.InterfaceStatus.windowInventoryActive = true;
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();

            foreach (var item in MainDatabase.Items.inventoryBase)
                item.Show();
            ListDrawing();
        }

        /// <summary>
        /// Метод, закрывающий окно
        /// </summary>
        public static void Hide()
        {
            // This unsubscribes first, so no further update frames touch sprites that are being
            // hidden.
            KillEvents();
            MainDatabase.InterfaceStatus.windowInventoryActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            foreach (var item in MainDatabase.Items.inventoryBase)
                item.Hide();
            back.Hide();
            theItemInfo.Hide();
            currentState = (byte) Constants.InventoryStates.InventoryList;
            // Parking the window at the bottom edge makes the next Opening slide in from there.
            windowImage.Y = Constants.ContentConsts.gameHeight;
            windowMode = (byte)Constants.WindowModes.Closed;
        }

        /// <summary>
        /// Метод, реализующий вывод списка предметов инвентаря
        /// </summary>
        private static void ListDrawing()
        {
            // curX and curY are pixel offsets inside the grid. listXCounter counts the columns in
            // the current row, and counter counts the items placed so far.
            int curX = 0, curY = 0, counter = 0, listXCounter = 0;

            foreach (var item in MainDatabase.Items.inventoryBase)
            {
                // Only the first nine items (indices 0 to 8) are laid out. Any later items keep
                // whatever positions they already had.
                if (counter <= 8)
                {
                    item.ButtonImage.X = windowImage.X + 50 + curX;
                    item.ButtonImage.Y = windowImage.Y + 130 + curY;
                    // The title is centred under the button: the button's X plus half its texture
                    // width, minus half the measured text width.
                    item.Title.X = item.ButtonImage.X + item.ButtonImage.SpriteTexture.Width / 2 -
                                        (int)item.Title.Font.MeasureString(item.Title.Text).X / 2;
                    // The title sits 73 px below the button's top edge.
                    item.Title.Y = item.ButtonImage.Y + 73;
                    curX += 90;
                    listXCounter++;
                    counter++;

                    // Four items make a row, then the next row starts 100 px lower. For example,
                    // index 5 is in row 1, column 1, at window X + 140 and window Y + 230, and
                    // index 8 starts row 2.
                    if (listXCounter == 4)
                    {
                        listXCounter = 0;
                        curX = 0;
                        curY += 100;
                    }
                }
            }
        }

        /// <summary>
        /// Метод, реализующий вывод описания выбранного предмета инвентаря
        /// </summary>
        private static void InfoDrawing()
        {
            // This runs on every frame in TheItemInfo state, so the text and the back button move
            // with the window while it opens or closes.
            theItemInfo.X = windowImage.X + Constants.InterfaceConsts.logX;
            theItemInfo.Y = windowImage.Y + Constants.InterfaceConsts.logY;
            back.ButtonImage.X = windowImage.X + Constants.InterfaceConsts.backX;
            back.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.backY;
        }
    }
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    /// <summary>
    /// Класс, содержащий все константы проекта в отдельных под-классах
    /// </summary>
    namespace Constants
    {
        /// <summary>
        /// Общетехнические константы для расчета
        /// размеров по осям
        /// </summary>
        public struct ContentConsts
        {
            /// <summary>
            /// Менеджер контента, используемый в проекте
            /// </summary>
            public static Microsoft.Xna.Framework.Content.ContentManager theContentManager;

            /// <summary>
            /// Объект, который содержит всю информацию об устройстве, в котором запущена игра
            /// </summary>
            public static GraphicsDevice device;

            /// <summary>
            /// Размеры экрана
            /// </summary>
            public static Viewport viewport;

            /// <summary>
            /// Ширина экрана
            /// </summary>
            public static int gameWidth;

            /// <summary>
            /// Высота экрана
            /// </summary>
            public static int gameHeight;

            /// <summary>
            /// Время, переход выбранных кадров анимации
            /// </summary>
            public static float gameTimeMilliseconds;

            /// <summary>
            /// Переменная времени. Используется при обновлении анимаций
            /// </summary>
            public static GameTime gameTime;

            /// <summary>
            /// Объект сервиса, который необходим для работы 2D камеры
            /// </summary>
            public static GameServiceContainer services;


            /// <summary>
            /// Графическое устройство
            /// </summary>
            public static GraphicsDeviceManager graphics;
        }


        /// <summary>
        /// Константы для интерфейса
        /// </summary>
        public struct InterfaceConsts
        {
            /// <summary>
            /// Координаты монетного окна (№1)
            /// </summary>
            public const int moneyInfoX = 310, moneyInfoY = 62;

            /// <summary>
            /// Координаты инфо-строки о дате (№1)
            /// </summary>
            public const int dateInfoX = 115, dateInfoY = 65;

            /// <summary>
            /// Сдвиг по оси X месяца от базовой границы для инфо-строки о дате (№1)
            /// </summary>
            public const int monthInfoIndentX = 5;

            /// <summary>
            /// Сдвиг по оси X года от базовой границы для инфо-строки о дате (№1)
            /// </summary>
            public const int yearInfoIndentX = 11;

            /// <summary>
            /// Скорость прокрутки окна
            /// </summary>
            public const int windowSpeed = 5;

            /// <summary>
            /// Максимальное значение монетного табло (надпись не выходит за пределы кадра)
            /// </summary>
            public const int moneyMax = 999999;

            /// <summary>
            /// Координатые badge c именем
            /// </summary>
            public const int nameBadgeX = 620, nameBadgeY = 600;

            /// <summary>
            /// Координаты окна в целом
            /// </summary>
            public const int windowX = 250, windowY = 650;

            /// <summary>
            /// Минимальное положение окна по оси Y
            /// </summary>
            public const int windowMinY = 180;

            /// <summary>
            /// Локации шрифтов
            /// </summary>
            public const string defaultFont = "Fonts/DefaultFont", smallFont = "Fonts/SmallFont",
                boardingQuantityFont = "Fonts/Boarding", font2 = "Fonts/Font2";

            /// <summary>
            /// Координаты кнопки закрытия
            /// </summary>
            public const int closeButtonX = 380, closeButtonY = 50;

            /// <summary>
            /// Координаты кнопки с журналом
            /// </summary>
            public const int logbookButtonX = 635, logbookButtonY = 51;

            /// <summary>
            /// Координаты кнопки Главного Меню
            /// </summary>
            public const int menuButtonX = 830, menuButtonY = 48;

            /// <summary>
            /// Координаты кнопки c грузовым окном
            /// </summary>
            public const int cargoButtonX = 573, cargoButtonY = 47;

            /// <summary>
            /// Координаты кнопки c окном отношений
            /// </summary>
            public const int relationsButtonX = 705, relationsButtonY = 48;

            /// <summary>
            /// Координаты кнопки c окном с информацией о корабле
            /// </summary>
            public const int shipButtonX = 778, shipButtonY = 46;

            /// <summary>
            /// Координаты кнопки c инвентарем
            /// </summary>
            public const int inventoryButtonX = 502, inventoryButtonY = 52;

            /// <summary>
            /// Пути к бэкграундам окон
            /// </summary>
            public const string cargoWinBg = "Sprites/interface/windowsBg/cargo",
                relationsWinBg = "Sprites/interface/windowsBg/relations",
                logbookWinBg = "Sprites/interface/windowsBg/logbook",
                shipWinBg = "Sprites/interface/windowsBg/ship",
                inventoryWinBg = "Sprites/interface/windowsBg/inventory",
                tavernWinBg = "Sprites/interface/windowsBg/tavern",
                shipyardWinBg = "Sprites/interface/windowsBg/shipyard",
                storeWinBg = "Sprites/interface/windowsBg/store",
                prisonWinBg = "Sprites/interface/windowsBg/prison";

            /// <summary>
            /// Сдвиги по осям для информации о корабле (№3)
            /// </summary>
            public const int infoShipX = 325, namesShipX = 220, crewY = 145, healthY = 187, cargoY = 232,
                cannonsY = 275;

            /// <summary>
            /// Названия параметров в Информации о корабле (№3)
            /// </summary>
            public const string crewName = "Crew", healthName = "Health", cargoName = "Cargo",
                cannonsName = "Cannons power";

            /// <summary>
            /// Цвета (№3)
            /// </summary>
            public static Color colorInfo_1 = new Color(244, 229, 175);
            /// <summary>
            /// Darker text colour of the pair; the inventory item description is drawn in this
            /// colour.
            /// </summary>
            public static Color colorInfo_2 = new Color(86, 73, 61);

            /// <summary>
            /// Координаты монетных окон отношений стран с нами (№3)
            /// </summary>
            public const int spainRelationsX = 144, spainRelationsY = 180, hollandRelationsX = 144,
                hollandRelationsY = 273, englandRelationsX = 325, englandRelationsY = 180, franceRelationsX = 325,
                franceRelationsY = 273;

            /// <summary>
            /// Координаты кнопок предметов журнала отчетов (№3)
            /// </summary>
            public const int subjButtonX = 50, subjButtonY = 130;

            /// <summary>
            /// Координаты названий предметов журнала отчетов (№3)
            /// </summary>
            public const int subjTitleX = 55, subjTitleY = 134;

            /// <summary>
            /// Индент по оси Y для предметов в списке журнала отчетов (№3)
            /// </summary>
            public const int logbookIndentY = 40;

            /// <summary>
            /// Координаты строчки, раскрывающей информацию о событии (№3)
            /// </summary>
            public const int logX = 70, logY = 140;

            /// <summary>
            /// Координаты кнопки возвращения (№3)
            /// </summary>
            public const int backX = 50, backY = 320;

            /// <summary>
            /// Координаты кнопки "ром" (№3)
            /// </summary>
            public const int rumX = 52, rumY = 204;

            /// <summary>
            /// Координаты кнопки "табак" (№3)
            /// </summary>
            public const int tobaccoX = 144, tobaccoY = 204;

            /// <summary>
            /// Координаты кнопки "говядина" (№3)
            /// </summary>
            public const int beefX = 234, beefY = 204;

            /// <summary>
            /// Координаты кнопки "кокос" (№3)
            /// </summary>
            public const int coconutX = 325, coconutY = 204;

            /// <summary>
            /// Координаты кнопки "кирпичи" (№3)
            /// </summary>
            public const int bricksX = 50, bricksY = 307;

            /// <summary>
            /// Координаты кнопки "фрукты" (№3)
            /// </summary>
            public const int fruitsX = 144, fruitsY = 307;

            /// <summary>
            /// Координаты кнопки "снаряды" (№3)
            /// </summary>
            public const int cannonX = 233, cannonY = 307;

            /// <summary>
            /// Координаты кнопки "оружие" (№3)
            /// </summary>
            public const int weaponsX = 330, weaponsY = 307;

            /// <summary>
            /// Сдвиг имени при отображении информации о предмете в инвентаре (№3)
            /// </summary>
            public const int inventoryIndentX = 90;
        }

        /// <summary>
        /// Константы для окна банка
        /// </summary>
        public struct BankWindow
        {
            /// <summary>
            /// Пути к бэкграунду окна
            /// </summary>
            public const string windowBg = "Sprites/interface/windowsBg/bank";

            /// <summary>
            /// Константы для шага по модулю для иконки
            /// </summary>
            public const int moneyDiff = 100, maxMoney = 1000;

            /// <summary>
            /// Текстовые константы
            /// </summary>
            public const string take = "Take: ", deposit = "Deposit: ", returnCredit = "You must return the credit, total: ",
                gp = " gold pieces", gpShort = " gp", SD = "Your deposit in Santo Domingo: ", PR = "Your deposit in Port Royal: ";
        }

        /// <summary>
        /// Константы для базового типа корабля
        /// </summary>
        public struct BasicShip
        {
            /// <summary>
            /// Скорость ядра в полете
            /// </summary>
            public const float cannonBallSpeed = 10f;

            /// <summary>
            /// Скорость поворота корабля
            /// </summary>
            public const float turningRate = 0.02f;
        }

        /// <summary>
        /// Константы для черного экрана, который используется при входе в город
        /// в виде анимации
        /// </summary>
        public struct BlackScreen
        {
            /// <summary>
            /// Локация текстуры спрайта
            /// </summary>
            public const string blackTexture = "Sprites/scenes/blackScreen";

            /// <summary>
            /// Значения прозрачности
            /// </summary>
            public const byte maxOpacity = 255, minOpacity = 0, deltaOpacity = 5;
        }

        /// <summary>
        /// Константы для окна абордажа
        /// </summary>
        public struct BoardingWindow
        {
            /// <summary>
            /// Пути к бэкграундам окна
            /// </summary>
            public const string windowBg = "Sprites/interface/windowsBg/boarding";
        }

        /// <summary>
        /// Константы для окна добычи
        /// </summary>
        public struct BootyWindow
        {
            /// <summary>
            /// Пути к бэкграундам окна
            /// </summary>
            public const string windowBg = "Sprites/interface/windowsBg/booty",
                boardedText = "Congratulations! You and your faithful crew \r\n" +
                              "won the boarding battle. Now it's a time for a \r\n" +
                              "booty. Let's see what do they have...",
                sankText = "Congratulations! You and your faithful crew \r\n" +
                           "sank the ship. Now it's a time for a \r\n" +
                           "booty. Let's see what do they have...",
                logbookBoarded = "Boarded a ship";

            /// <summary>
            /// Путь к текстуре кнопки продолжения плавания
            /// </summary>
            public const string continueSailingButtonLoc = "Sprites/interface/buttons/window/continueSailingSmall";
        }

        /// <summary>
        /// Тип окна Добычи
        /// </summary>
        public enum BootyWindowModes
        {
            /// <summary>
            /// Абордирован
            /// </summary>
            Boarded = 0,

            /// <summary>
            /// Потоплен
            /// </summary>
            Sunk = 1
        }

        /// <summary>
        /// Константы для расположения объектов колонии
        /// </summary>
        public struct BuildingCoordinates
        {
            /// <summary>
            /// Координаты объектов Порт-Ройяла
            /// </summary>
            public struct PortRoyal
            {
                /// <summary>
                /// Координаты родного Банка
                /// </summary>
                public const int portRoyalBankX = 690, portRoyalBankY = 274;

                /// <summary>
                /// Координаты родной Церкви
                /// </summary>
                public const int portRoyalChurchX = 245, portRoyalChurchY = 170;

                /// <summary>
                /// Координаты родной Ратуши
                /// </summary>
                public const int portRoyalCityHallX = 377, portRoyalCityHallY = 200;

                /// <summary>
                /// Координаты главных украшений
                /// </summary>
                public const int portRoyalDecorationX = 420, portRoyalDecorationY = 435;

                /// <summary>
                /// Координаты родной Тюрьмы
                /// </summary>
                public const int portRoyalPrisonX = 74, portRoyalPrisonY = 313;

                /// <summary>
                /// Координаты родной Верфи
                /// </summary>
                public const int portRoyalShipyardX = 250, portRoyalShipyardY = 450;

                /// <summary>
                /// Координаты родной Лавки
                /// </summary>
                public const int portRoyalStoreX = 550, portRoyalStoreY = 378;

                /// <summary>
                /// Координаты родного Трактира
                /// </summary>
                public const int portRoyalTavernX = 230, portRoyalTavernY = 280;

                /// <summary>
                /// Координаты родного английского флага
                /// </summary>
                public const int portRoyalFlag1X = 372, portRoyalFlag1Y = 238;
                /// <summary>
                /// Second flag position for the same colony; each flag has its own coordinate pair.
                /// </summary>
                public const int portRoyalFlag2X = 482, portRoyalFlag2Y = 273;
            }

            /// <summary>
            /// Координаты объектов Санто-Доминго
            /// </summary>
            public struct SantoDomingo
            {
                /// <summary>
                /// Координаты родного Банка
                /// </summary>
                public const int santoDomingoBankX = 530, santoDomingoBankY = 145;

                /// <summary>
                /// Координаты родной Церкви
                /// </summary>
                public const int santoDomingoChurchX = 325, santoDomingoChurchY = 225;

                /// <summary>
                /// Координаты родной Ратуши
                /// </summary>
                public const int santoDomingoCityHallX = 591, santoDomingoCityHallY = 217;

                /// <summary>
                /// Координаты главных украшений
                /// </summary>
                public const int santoDomingoDecorationX = 545, santoDomingoDecorationY = 353;

                /// <summary>
                /// Координаты родной Тюрьмы
                /// </summary>
                public const int santoDomingoPrisonX = 210, santoDomingoPrisonY = 210;

                /// <summary>
                /// Координаты родной Верфи
                /// </summary>
                public const int santoDomingoShipyardX = 250, santoDomingoShipyardY = 450;

                /// <summary>
                /// Координаты родной Лавки
                /// </summary>
                public const int santoDomingoStoreX = 330, santoDomingoStoreY = 365;

                /// <summary>
                /// Координаты родного Трактира
                /// </summary>
                public const int santoDomingoTavernX = 460, santoDomingoTavernY = 390;

                /// <summary>
                /// Координаты родного испанского флага
                /// </summary>
                public const int santoDomingoFlag1X = 635, santoDomingoFlag1Y = 218;
                /// <summary>
                /// Second flag position for the same colony; each flag has its own coordinate pair.
                /// </summary>
                public const int santoDomingoFlag2X = 695, santoDomingoFlag2Y = 315;
            }
        }

        /// <summary>
        /// Константа для обработки кнопок
        /// </summary>
        public enum Buttons
        {
            /// <summary>
            /// Кнопка, открывающая окно с грузом
            /// </summary>
            Cargo = 0,

            /// <summary>
            /// Кнопка, открывающая окно с отношениями играбельного государства с государствами Англией,
            /// Испанией и Голландией
            /// </summary>
            Relations = 1,

            /// <summary>
            /// Кнопка, открывающая окно с журналом заметок
            /// </summary>
            Logbook = 2,

            /// <summary>
            /// Кнопка, открывающая окно характеристик корабля
            /// </summary>
            Ship = 3,

            /// <summary>
            /// Кнопка, открывающая окно глобального игрового меню
            /// </summary>
            MainMenu = 4,

            /// <summary>
            /// Кнопка для закрытия окна
            /// </summary>
            CloseButton = 5,

            /// <summary>
            /// Кнопка, открывающая информацию о выбранном событии в журнале событий
            /// </summary>
            LogbookSubject = 6,

            /// <summary>
            /// Кнопка для возвращения к списку заметок в журнале
            /// </summary>
            BackToLogbook = 7,

            /// <summary>
            /// Кнопка для входа в окно с инвентарем
            /// </summary>
            Inventory = 8,

            /// <summary>
            /// Кнопка, открывающая информацию о предмете в инвентаре
            /// </summary>
            InventoryButton = 9,

            /// <summary>
            /// Кнопка для возвращения к списку предметов в инвентаре
            /// </summary> 
            BackToInventory = 10,

            /// <summary>
            /// Кнопка для перелистывания страницы журнала назад
            /// </summary> 
            LogbookBackward = 11,

            /// <summary>
            /// Кнопка для перелистывания страницы журнала вперед
            /// </summary> 
            LogbookForward = 12,

            /// <summary>
            /// Кнопка для захода в окно снятия денежных средств с депозита
            /// </summary>
            Withdrawal = 13,

            /// <summary>
            /// Кнопка для увеличения кредита
            /// </summary>
            IncreaseCredit = 14,

            /// <summary>
            /// Кнопка для уменьшения кредита
            /// </summary>
            DecreaseCredit = 15,

            /// <summary>
            /// Кнопка для присвоения сумму взятого кредита
            /// </summary>
            TakeCredit = 16,

            /// <summary>
            /// Кнопка для присвоения суммы возвращенного кредита
            /// </summary>
            ReturnCredit = 17,

            /// <summary>
            /// Кнопка для увеличения денег на депозите
            /// </summary>
            IncreaseDeposit = 18,

            /// <summary>
            /// Кнопка для уменьшения денег на депозите
            /// </summary>
            DecreaseDeposit = 19,

            /// <summary>
            /// Кнопка для добавления денег на депозит
            /// </summary>
            PutOnDeposit = 20,

            /// <summary>
            /// Кнопка для закрытия карты мира
            /// </summary>
            CloseMap = 21,

            /// <summary>
            /// Кнопка для перехода в бой
            /// </summary>
            StartBattle = 22,

            /// <summary>
            /// Кнопка для закрытия окна
            /// </summary>
            KeepSailing = 23,

            /// <summary>
            /// Кнопка для вызова окна с информацией о новостях
            /// </summary>
            AskForNews = 24,

            /// <summary>
            /// Кнопка для закрытия окна и продолжения плавания
            /// </summary>
            ContinueSailingAfterBooty = 25,

            /// <summary>
            /// Кнопки, открывающие окна торговли
            /// </summary>
            CoconutTrade = 26,
            /// <summary>
            /// The trade buttons take consecutive ids 26–33; the order here differs from
            /// TradeStates, so the two enums cannot be cast into each other.
            /// </summary>
            RumTrade = 27,
            TobaccoTrade = 28,
            BeefTrade = 29,
            BricksTrade = 30,
            FruitsTrade = 31,
            CannonballsTrade = 32,
            WeaponsTrade = 33,

            /// <summary>
            /// Кнопки для закрытия окон торговли
            /// </summary>
            Buy = 34,
            /// <summary>
            /// Sell and BackToStore follow Buy as consecutive ids 35 and 36.
            /// </summary>
            Sell = 35,
            BackToStore = 36,

            /// <summary>
            /// Кнопка для посещения алтаря
            /// </summary>
            Pray = 37,

            /// <summary>
            /// Неактивная кнопка молитвы
            /// </summary>
            PrayPassive = 38,

            /// <summary>
            /// Кнопки для работы с окном благотворительности
            /// </summary>
            IncreaseChurchDonation = 39,
            /// <summary>
            /// Decrease and donate follow the increase button with consecutive ids.
            /// </summary>
            DecreaseChurchDonation = 40,
            ChurchDonate = 41,

            /// <summary>
            /// Кнопки для найма матросов
            /// </summary>
            HireCrew = 42,
            /// <summary>
            /// Id 43 sits in the tavern group next to hiring, not in the hiring-amount group below.
            /// </summary>
            HearTavernNews = 43,

            /// <summary>
            /// Кнопки для работы с окном найма матросов
            /// </summary>
            IncreaseHiring = 44,
            /// <summary>
            /// Paired with IncreaseHiring; together they change the number of sailors hired.
            /// </summary>
            DecreaseHiring = 45,

            /// <summary>
            /// Кнопка для ремона корабля
            /// </summary>
            RepairShip = 46,

            /// <summary>
            /// Кнопки выбора типа корабля для покупки
            /// </summary>
            ShipyardGalleon = 47,
            /// <summary>
            /// The ship-choice buttons 47–50 follow the same order as ShipyardStates (Galleon,
            /// Fleut, Caravel, Barque).
            /// </summary>
            ShipyardFleut = 48,
            ShipyardCaravel = 49,
            ShipyardBarque = 50,

            /// <summary>
            /// Кнопки покупки корабля
            /// </summary>
            BuyShip = 51,
            /// <summary>
            /// The inactive variant of BuyShip, with its own id.
            /// </summary>
            BuyShipPassive = 52,

            /// <summary>
            /// Кнопка для возвращения из окна покупки корабля
            /// </summary>
            BackToShipyard = 53,

            /// <summary>
            /// Кнопка для начала игры
            /// </summary>
            StartGame = 54,

            /// <summary>
            /// Кнопка для возобновления игры
            /// </summary>
            ResumeGame = 55,

            /// <summary>
            /// Кнопки для выхода из игры
            /// </summary>
            QuitGame = 56,

#region Governor functionality

            /// <summary>
            /// Buttons for the governor's missions and letters of marque
            /// </summary>
            AcquireMissionSpain = 57,
            /// <summary>
            /// Ids 57–60 continue the numbering, so new buttons must start from 61 to avoid
            /// clashing with an existing id.
            /// </summary>
            AcquireMissionEngland = 58,
            IssueLetterOfMarqueSpain = 59,
            IssueLetterOfMarqueEngland = 60,
            #endregion
        }

        /// <summary>
        /// 2D камера
        /// </summary>
        public struct Camera
        {
            /// <summary>
            /// Скорость перемещения камеры при вводе команд
            /// </summary>
            public const float moveSpeed = 2;

            /// <summary>
            /// Масштаб
            /// </summary>
            public const float scale = 1;
        }

        /// <summary>
        /// Константы для окна церкви
        /// </summary>
        public struct ChurchWindow
        {
            /// <summary>
            /// Пути к бэкграундам окна
            /// </summary>
            public const string windowBg = "Sprites/interface/windowsBg/church";

            /// <summary>
            /// Константы для шага по модулю для иконки
            /// </summary>
            public const int moneyDiff = 100;

            /// <summary>
            /// Различная текстовая информация для окна доната
            /// </summary>
            public const string gp = " gp", total = "Total: ";
        }

        /// <summary>
        /// Виды спрайтов
        /// </summary>
        public enum Draws
        {
            /// <summary>
            /// Статичный 2D спрайт
            /// </summary>
            Static2D,

            /// <summary>
            ///  Отсортированный 2D спрайт с немедленной отрисовкой
            /// </summary>
            ImmediateSorting2D,

            /// <summary>
            /// Отсортированный статичный 2D спрайт для различных масштабов
            /// </summary>
            StaticScale2D,

            /// <summary>
            /// Отсортированный 2D спрайт, на который влияет 2D камера
            /// </summary>
            Camera2D,

            /// <summary>
            /// 2D спрайт с аддитивным блендингом, на который влияет 2D камера
            /// </summary> 
            CameraAdditiveBlending2D
        }

        /// <summary>
        /// Состояния противника во время плавания
        /// </summary>
        public enum EnemyShipStates
        {
            /// <summary>
            /// Враг идет на сближение с игроком
            /// </summary>
            ReachingOpponent,
            /// <summary>
            /// Корабли вступили в абордаж
            /// </summary>
            Boarding,            
            /// <summary>
            /// Враг пытается удрать
            /// </summary>
            RunningAway
        }

        /// <summary>
        /// Константы для "объектов сцены" (состоящих из нескольких спрайтов, отслеживаемых в одном классе)
        /// </summary>
        public struct GameObjects
        {
            /// <summary>
            /// Текстуры ядер и облаков
            /// </summary>
            public const string cannonballTexture = "Textures/cannonball", cloudTexture = "Textures/cloud";
            /// <summary>
            /// Cloud shadow offset and the range of cloud positions, in pixels.
            /// </summary>
            public const int cloudShadowIndent = 25, cloudMaxX = 1000, cloudMaxY = 1000;

            /// <summary>
            /// Количество облаков
            /// </summary>
            public const int maxCloudsCount = 4;

            /// <summary>
            /// максимальное время между залпами
            /// </summary>
            public const int maxFireWait = 100;

            /// <summary>
            /// Минимальная скорость, чтобы корабель двигался
            /// </summary>
            public const float minimalShipSpeed = 1.5f;

            /// <summary>
            /// Ядра для правой стороны корабля
            /// </summary>
            public const int firstBallROffsetX = 0, firstBallROffsetY = 20, secondBallROffsetX = 20,
                secondBallROffsetY = 20, thirdBallROffsetX = -20, thirdBallROffsetY = 20;

            /// <summary>
            /// Ядра для левой стороны корабля
            /// </summary>
            public const int firstBallLOffsetX = 0, firstBallLOffsetY = -20, secondBallLOffsetX = 20,
                secondBallLOffsetY = -20, thirdBallLOffsetX = -20, thirdBallLOffsetY = -20;

            /// <summary>
            /// Ядра для враждебного корабля
            /// </summary>
            public const int
                enemyShipCannonRangeLOffsetX = 0, enemyShipCannonRangeLOffsetY = 100,
                enemyShipCannonRangeROffsetX = 0, enemyShipCannonRangeROffsetY = -100;

            /// <summary>
            /// Корабли
            /// </summary>
            public const int enemyShipDefaultX = 200, enemyShipDefaultY = 200, enemyShipDirIndentX = 100,
                enemyShipDirIndentY = 50;

            /// <summary>
            /// Текстуры кораблей 
            /// </summary>
            public const string enemyShipTexture = "Textures/ship";

            /// <summary>
            /// Радиус дальности выстрелов противника
            /// </summary>
            public const string enemyShipRange = "Textures/enemyCannonsRange";
        }

        /// <summary>
        /// Константы для окна посещения губернаторского дома
        /// </summary>
        public struct GovernorWindow
        {
            /// <summary>
            /// Пути к бэкграундам окна
            /// </summary>
            public const string windowBg = "Sprites/interface/windowsBg/governor";
        }

        /// <summary>
        /// Cтруктура, опрделяющая состояния инвентаря
        /// </summary>
        public enum InventoryStates
        {
            /// <summary>
            /// Показ списка предметов инвентаря
            /// </summary>
            InventoryList,

            /// <summary>
            /// Информация о избранном предмете инвентаря
            /// </summary>
            TheItemInfo
        }

        /// <summary>
        /// Константы для слоев
        /// </summary>
        public struct Layers
        {
            /// <summary>
            /// Higher layer numbers have lower depth values, 0.11 down to 0.04 in steps of 0.01;
            /// Layer8 holds the fade screen and Layer5 the inventory window.
            /// </summary>
            public const float Layer1 = 0.11f, Layer2 = 0.1f, Layer3 = 0.09f, Layer4 = 0.08f,
                Layer5 = 0.07f, Layer6 = 0.06f, Layer7 = 0.05f, Layer8 = 0.04f;
        }

        /// <summary>
        /// Константы для цветовых бейджей названий колоний
        /// </summary>
        public struct LocBadges
        {
            /// <summary>
            /// Названия бейджей
            /// </summary>
            public const string santoDomingo = "Santo_Domingo",
                portRoyal = "portRoyalBadge";
        }

        /// <summary>
        /// Перечень локаций игры
        /// </summary>
        public enum Locations
        {
            /// <summary>
            /// The two playable colonies, in the same order as the LocBadges names.
            /// </summary>
            SantoDomingo,
            PortRoyal
        }

        /// <summary>
        /// Cтруктура, опрделяющая состояния бухгалтерской книги(журнала)
        /// </summary>
        public enum LogbookStates
        {
            /// <summary>
            /// Показ списка заметок
            /// </summary>
            SubjectsList,

            /// <summary>
            /// Информация о конкретной заметке
            /// </summary>
            TheLog
        }

        /// <summary>
        /// Константы для главного меню
        /// </summary>
        public struct MainMenu
        {
            /// <summary>
            /// Текстуры
            /// </summary>
            public const string lighthouse = "MainMenu/lh",
                lighthouseRefl = "MainMenu/lh2",
                background = "MainMenu/bg",
                logo = "MainMenu/logo",
                cloud = "MainMenu/cloud";
        }

        /// <summary>
        /// Константы для окна встречи
        /// </summary>
        public struct MeetingWindow
        {
            /// <summary>
            /// Пути к бэкграундам окна
            /// </summary>
            public const string windowBg = "Sprites/interface/windowsBg/meeting";
        }

        /// <summary>
        /// Местоположение игрока перед сражением с врагом
        /// </summary>
        public enum Placements
        {
            /// <summary>
            /// Если игрок находится в колонии
            /// </summary>
            InColony,

            /// <summary>
            /// Если плывет по морю
            /// </summary>
            OnMap,

            /// <summary>
            /// Если вступает в бой по щелчку на врага в открытом море
            /// </summary>
            DuringBattle
        }

        /// <summary>
        /// Возможные маршруты следования колоний
        /// </summary>
        public enum Routes
        {
            /// <summary>
            /// One route for each direction between the two colonies.
            /// </summary>
            SantoDomingoToPortRoyal,
            PortRoyalToSantoDomingo
        }

        /// <summary>
        /// Направление поворота корабля
        /// </summary>
        public enum ShipTurning
        {
            /// <summary>
            /// Повернулся влево
            /// </summary>
            Left,

            /// <summary>
            /// Повернулся вправо
            /// </summary>
            Right,

            /// <summary>
            /// По нормали
            /// </summary>
            None
        }

        /// <summary>
        /// Константы для типов кораблей
        /// </summary>
        public struct ShipTypes
        {
            /// <summary>
            /// Барк
            /// </summary>
            public struct Barque
            {
                /// <summary>
                /// Barque: the lowest acceleration, cargo, guns and health of the four types.
                /// </summary>
                public const float accelerationRate = 0.01f, maxSpeed = 3f;
                /// <summary>
                /// The integer stats are caps; the ship window shows them as value / maximum.
                /// </summary>
                public const int maxCargo = 50, cannonsPower = 5, maxCrew = 50, maxHealth = 100;
                /// <summary>
                /// Lowercase type name used as text or as part of a path.
                /// </summary>
                public const string name = "barque";
            }

            /// <summary>
            /// Каравелла
            /// </summary>
            public struct Caravel
            {
                /// <summary>
                /// Caravel: the fastest acceleration (0.08) at the same top speed as the barque.
                /// </summary>
                public const float accelerationRate = 0.08f, maxSpeed = 3f;
                /// <summary>
                /// Caravel limits: cargo 100, crew 100, health 300.
                /// </summary>
                public const int maxCargo = 100, cannonsPower = 10, maxCrew = 100, maxHealth = 300;
                /// <summary>
                /// Lowercase type name used as text or as part of a path.
                /// </summary>
                public const string name = "caravel";
            }

            /// <summary>
            /// Флейт
            /// </summary>
            public struct Fleut
            {
                /// <summary>
                /// Fleut: slower at top speed (2) but with the largest hold.
                /// </summary>
                public const float accelerationRate = 0.02f, maxSpeed = 2f;
                /// <summary>
                /// Fleut limits: cargo 300, more than the galleon's 200.
                /// </summary>
                public const int maxCargo = 300, cannonsPower = 12, maxCrew = 80, maxHealth = 300;
                /// <summary>
                /// Lowercase type name used as text or as part of a path.
                /// </summary>
                public const string name = "fleut";
            }

            /// <summary>
            /// Галеон
            /// </summary>
            public struct Galleon
            {
                /// <summary>
                /// Galleon: top speed 2, the same as the fleut.
                /// </summary>
                public const float accelerationRate = 0.05f, maxSpeed = 2f;
                /// <summary>
                /// Galleon limits: the strongest guns, largest crew and most health.
                /// </summary>
                public const int maxCargo = 200, cannonsPower = 20, maxCrew = 200, maxHealth = 500;
                /// <summary>
                /// Lowercase type name used as text or as part of a path.
                /// </summary>
                public const string name = "galleon";
            }
        }

        /// <summary>
        /// Cтруктура, опрделяющая состояния верфи
        /// </summary>
        public enum ShipyardStates
        {
            /// <summary>
            /// Вход в окно с типом корабля: галеон
            /// </summary>
            Galleon,

            /// <summary>
            /// Вход в окно с типом корабля: флейт
            /// </summary>
            Fleut,

            /// <summary>
            /// Вход в окно с типом корабля: каравелла
            /// </summary>
            Caravel,

            /// <summary>
            /// Вход в окно с типом корабля: барк
            /// </summary>
            Barque
        }

        /// <summary>
        /// Константы для специальных символов
        /// </summary>
        public struct SpecialCharacters
        {
            /// <summary>
            /// Слеш
            /// </summary>
            public const string slash = " / ";
        }

        /// <summary>
        /// Константы, определяющие попадание курсора на один из объектов колоний
        /// </summary>
        public struct SplashBoxes
        {
            /// <summary>
            /// Для Порт-Ройяла
            /// </summary>
            public struct PortRoyal
            {
                /// <summary>
                /// Координаты Банка
                /// </summary>
                public const int portRoyalBankSplashBoxX = 700, portRoyalBankSplashBoxY = 325;

                /// <summary>
                /// Координаты родной Церкви
                /// </summary>
                public const int portRoyalChurchSplashBoxX = 235, portRoyalChurchSplashBoxY = 130;

                /// <summary>
                /// Координаты родной Ратуши
                /// </summary>
                public const int portRoyalCityHallSplashBoxX = 425, portRoyalCityHallSplashBoxY = 165;

                /// <summary>
                /// Координаты родной Лавки
                /// </summary>
                public const int portRoyalStoreSplashBoxX = 545, portRoyalStoreSplashBoxY = 350;

                /// <summary>
                /// Координаты родной Верфи
                /// </summary>
                public const int portRoyalShipyardSplashBoxX = 240, portRoyalShipyardSplashBoxY = 415;

                /// <summary>
                /// Координаты родного Трактира
                /// </summary>
                public const int portRoyalTavernSplashBoxX = 253, portRoyalTavernSplashBoxY = 360;

                /// <summary>
                /// Координаты родной Тюрьмы
                /// </summary>
                public const int portRoyalPrisonSplashBoxX = 50, portRoyalPrisonSplashBoxY = 278;
            }

            /// <summary>
            /// Для Санто-Доминго
            /// </summary>
            public struct SantoDomingo
            {
                /// <summary>
                /// Координаты родного Банка
                /// </summary>
                public const int santoDomingoBankSplashBoxX = 529, santoDomingoBankSplashBoxY = 180;

                /// <summary>
                /// Координаты родной Церкви
                /// </summary>
                public const int santoDomingoChurchSplashBoxX = 330, santoDomingoChurchSplashBoxY = 170;

                /// <summary>
                /// Координаты родной Ратуши
                /// </summary>
                public const int santoDomingoCityHallSplashBoxX = 609, santoDomingoCityHallSplashBoxY = 187;

                /// <summary>
                /// Координаты родной Лавки
                /// </summary>
                public const int santoDomingoStoreSplashBoxX = 310, santoDomingoStoreSplashBoxY = 330;

                /// <summary>
                /// Координаты родной Верфи
                /// </summary>
                public const int santoDomingoShipyardSplashBoxX = 220, santoDomingoShipyardSplashBoxY = 400;

                /// <summary>
                /// Координаты родного Трактира
                /// </summary>
                public const int santoDomingoTavernSplashBoxX = 447, santoDomingoTavernSplashBoxY = 334;

                /// <summary>
                /// Координаты родной Тюрьмы
                /// </summary>
                public const int santoDomingoPrisonSplashBoxX = 180, santoDomingoPrisonSplashBoxY = 150;
            }
        }

        /// <summary>
        /// Локации спрайтов. Дублируются в пределах файла для удобства
        /// </summary>
        public struct SpritesLocs
        {
            /// <summary>
            /// Текстуры кнопок и бэкграундов журнала заметок
            /// </summary>
            public const string journalSubjPassive = "Sprites/interface/windowsBg/journal_subject",
                journalSubjActive = "Sprites/interface/windowsBg/journal_subject_overlay",
                digits = "Sprites/interface/numbers/",
                months = "Sprites/interface/months/",
                names = "Sprites/interface/names/",
                navbar = "Sprites/interface/menu",
                buttonSpritesLoc = "Sprites/interface/buttons/",
                activeButtonsLoc = "Sprites/interface/buttons/navbarActive/",
                cargoNavbarButtonActive = "Sprites/interface/buttons/navbarActive/menu_cargo",
                relationsNavbarButtonActive = "Sprites/interface/buttons/navbarActive/menu_relations",
                logbookNavbarButtonActive = "Sprites/interface/buttons/navbarActive/menu_logbook",
                closeMapNavbarButtonActive = "Sprites/interface/buttons/navbarActive/close",
                inventoryNavbarButtonActive = "Sprites/interface/buttons/navbarActive/menu_inventory",
                shipNavbarButtonActive = "Sprites/interface/buttons/navbarActive/menu_ship",
                menuNavbarButtonActive = "Sprites/interface/buttons/navbarActive/menu_menu",
                idleButtonsLoc = "Sprites/interface/buttons/navbar/",
                cargoNavbarButtonIdle = "Sprites/interface/buttons/navbar/menu_cargo",
                relationsNavbarButtonIdle = "Sprites/interface/buttons/navbar/menu_relations",
                logbookNavbarButtonIdle = "Sprites/interface/buttons/navbar/menu_logbook",
                inventoryNavbarButtonIdle = "Sprites/interface/buttons/navbar/menu_inventory",
                closeMapNavbarButtonIdle = "Sprites/interface/buttons/navbar/close",
                closeMapNavbarButtonPassive = "Sprites/interface/buttons/navbar/closePassive",
                shipNavbarButtonIdle = "Sprites/interface/buttons/navbar/menu_ship",
                menuNavbarButtonIdle = "Sprites/interface/buttons/navbar/menu_menu",
                backButton = "Sprites/interface/buttons/window/backToLogbook",
                closeButton = "Sprites/interface/buttons/window/x",
                closeButtonOverlay = "Sprites/interface/buttons/window/xOverlay",
                santoDomingoBackground = "Sprites/scenes/santoDomingo",
                portRoyalBackground = "Sprites/scenes/portRoyal",
                worldMapBackground = "Sprites/scenes/worldMap",
                worldMapBackgroundPassive = "Textures/mapPassive",
                seaBackground = "Sprites/scenes/sea",
                bank1 = "Sprites/scenes/colonyObjects/buildings/bank1",
                church1 = "Sprites/scenes/colonyObjects/buildings/church1",
                cityHall1 = "Sprites/scenes/colonyObjects/buildings/cityHall1",
                decoration1 = "Sprites/scenes/colonyObjects/buildings/decoration1",
                prison1 = "Sprites/scenes/colonyObjects/buildings/prison1",
                shipyard1 = "Sprites/scenes/colonyObjects/buildings/shipyard1",
                store1 = "Sprites/scenes/colonyObjects/buildings/store1",
                tavern1 = "Sprites/scenes/colonyObjects/buildings/tavern1",
                bank2 = "Sprites/scenes/colonyObjects/buildings/bank2",
                church2 = "Sprites/scenes/colonyObjects/buildings/church2",
                cityHall2 = "Sprites/scenes/colonyObjects/buildings/cityHall2",
                prison2 = "Sprites/scenes/colonyObjects/buildings/prison2",
                shipyard2 = "Sprites/scenes/colonyObjects/buildings/shipyard2",
                store2 = "Sprites/scenes/colonyObjects/buildings/store2",
                tavern2 = "Sprites/scenes/colonyObjects/buildings/tavern2",
                spanishFlag = "Sprites/scenes/colonyObjects/spanishFlag/",
                englishFlag = "Sprites/scenes/colonyObjects/englishFlag/",
                bankSplashbox = "Sprites/scenes/colonyObjects/subinterface/bank",
                churchSplashbox = "Sprites/scenes/colonyObjects/subinterface/church",
                cityHallSplashbox = "Sprites/scenes/colonyObjects/subinterface/hall",
                shipyardSplashbox = "Sprites/scenes/colonyObjects/subinterface/shipyard",
                storeSplashbox = "Sprites/scenes/colonyObjects/subinterface/store",
                tavernSplashbox = "Sprites/scenes/colonyObjects/subinterface/tavern",
                prisonSplashbox = "Sprites/scenes/colonyObjects/subinterface/prison";

            /// <summary>
            /// Спрайты кнопок банка
            /// </summary>
            public struct Bank
            {
                /// <summary>
                /// Each bank button has an idle sprite and an Overlay sprite for the hover state.
                /// </summary>
                public const string putDeposit = "Sprites/interface/buttons/window/putDeposit";
                public const string putDepositOverlay = "Sprites/interface/buttons/window/putDepositOverlay";
                public const string withdrawal = "Sprites/interface/buttons/window/withdrawal";
                public const string withdrawalOverlay = "Sprites/interface/buttons/window/withdrawalOverlay";
                public const string take = "Sprites/interface/buttons/window/take";
                public const string takeOverlay = "Sprites/interface/buttons/window/takeOverlay";
                public const string returnCredit = "Sprites/interface/buttons/window/returnCredit";
                public const string returnCreditOverlay = "Sprites/interface/buttons/window/returnCreditOverlay";
            }

            /// <summary>
            /// Дефолтные объекты на сцене
            /// </summary>
            public struct DefaultGUI
            {
                /// <summary>
                /// Page buttons, each with an idle and an Overlay sprite.
                /// </summary>
                public const string forward = "Sprites/interface/buttons/window/forward";
                public const string forwardOverlay = "Sprites/interface/buttons/window/forwardOverlay";
                public const string backward = "Sprites/interface/buttons/window/backward";
                public const string backwardOverlay = "Sprites/interface/buttons/window/backwardOverlay";

            }
        }

        /// <summary>
        /// Виды отрисовки строки
        /// </summary>
        public enum StringDraws
        {
            /// <summary>
            /// Обычный цвет
            /// </summary>
            RegularColor,
                
            /// <summary>
            /// Цвет с учетом альфа значения
            /// </summary>
            ColorWithAlpha
        }

        /// <summary>
        /// Константы для окна таверны
        /// </summary>
        public struct TavernWindow
        {
            /// <summary>
            /// Стоимость наема одного матроса
            /// </summary>
            public const int hireCost = 10;
        }

        /// <summary>
        /// Cтруктура, опрделяющая состояния торговли товарами
        /// </summary>
        public enum TradeStates
        {
            /// <summary>
            /// Торговля оружием
            /// </summary>
            Weapons,

            /// <summary>
            /// Торговля снарядами
            /// </summary>
            Cannonballs,

            /// <summary>
            /// Торговля кирпичами
            /// </summary>
            Bricks,

            /// <summary>
            /// Торговля табаком
            /// </summary>
            Tobacco,

            /// <summary>
            /// Торговли говяжиной
            /// </summary>
            Beef,

            /// <summary>
            /// Торговля фруктами
            /// </summary>
            Fruits,

            /// <summary>
            /// Торговля ромом
            /// </summary>
            Rum,

            /// <summary>
            /// Торговля кокосами
            /// </summary>
            Coconut
        }

        /// <summary>
        /// Константы для контроля состояний водной поверхности при 3D симуляции
        /// </summary>
        public enum Water3DStatus
        {
            /// <summary>
            /// The two directions of the water surface motion.
            /// </summary>
            Up,
            Down
        }

        /// <summary>
        /// Виды отрисовки при работе с классом WaterSprite
        /// </summary>
        public enum WaterSpriteDraws
        {
            /// <summary>
            /// Отрисовка с учетом положения спрайта в невидимой сцене колонии
            /// </summary>
            Camera2D,

            /// <summary>
            /// Иначе, отрисовка "по-новой" каждый кадр, без учета положения камеры в игровом мире
            /// </summary>
            ImmediateSorting
        }

        /// <summary>
        /// Константы для классов, работающих с водной поверхностью, как эфектом lighting
        /// </summary>
        public struct WaterSurface
        {
            /// <summary>
            /// Content path of the water texture.
            /// </summary>
            public const string waterTexture = "Textures/waterTexture";
        }

        /// <summary>
        /// Виды волн при работе с текстурой воды
        /// </summary>
        public enum Waves
        {
            /// <summary>
            /// Прилив
            /// </summary>
            Flood,

            /// <summary>
            /// Отлив
            /// </summary>
            Ebb
        }

        /// <summary>
        /// Режимы окна
        /// </summary>
        public enum WindowModes
        {
            /// <summary>
            /// Режим, когда происходит открытие окна
            /// </summary>
            Opening,

            /// <summary>
            /// Режим, когда открыто окно
            /// </summary>
            Static,

            /// <summary>
            /// Режим, когда происходит закрытие окна
            /// </summary>
            Disappearing,

            /// <summary>
            /// Режим, когда окно закрыто
            /// </summary>
            Closed,

            /// <summary>
            /// Режим, когда происходит закрытие окна
            /// </summary>
            ClosingStatic
        }
    }
}

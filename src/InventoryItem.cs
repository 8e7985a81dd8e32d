/*
 * Makes an inventory slot: a button with a text title that, when clicked over an opaque pixel,
 * asks WindowInventory to show the details for its order number. A slot titled "Empty" gets no
 * order, info or function number, and it ignores clicks.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using OpenSea.Constants;

namespace OpenSea
{
    class InventoryItem : Button
    {
        StringSprite title;
        string info;
        short order;

        public StringSprite Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        public short Order
        {
            get { return order; }
            set { order = value; }
        }

        public InventoryItem(string title, string info, string loc, string overlayLoc)
            : base(loc, overlayLoc, overlayLoc, 0, 0)
        {
            InitDataMembers(title, info);
            // Items start hidden. Hide also hides the title, so the title must be created first,
            // as InitDataMembers does.
            Hide();
        }
        void InitDataMembers(string title, string info)
        {
            if (!title.Equals("Empty"))
            {
                // This increments the shared item count and takes the new value as the item's
                // order, so with a count of 2 the new item gets order 3.
                order = MainDatabase.Items.itemsQuantity += 1;
                functionNum = 9;
                this.info = info;
            }
            this.title = new StringSprite(0, 0, title, ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), InterfaceConsts.colorInfo_1);
        }
        protected override void ClickHandler()
        {
            if (visible)
            {
                if (buttonImage.OnClick() && (!title.Text.Equals("Empty")))
                {
                    buttonImage.AssetName = activeLoc;
                    WindowInventory.ShowItemInfo(order);
                }
                else
                    buttonImage.AssetName = idleLoc;
                // The hover check runs last, so while the pointer is over the button the overlay
                // asset is the one left set.
                if (buttonImage.MouseOver())
                    buttonImage.AssetName = overlayLoc;
            }
        }
        public override void Hide()
        {
            base.Hide();
            title.Hide();
        }
        public override void Show()
        {
            base.Show();
            title.Show();
        }
    }
}

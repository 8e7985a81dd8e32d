/*
 * Places one fading wake mark behind a ship when constructed; each game update then fades and
 * widens it until it vanishes and unhooks itself.
 */
using Microsoft.Xna.Framework;

namespace OpenSea
{
    class WaterTrackParticle
    {
        Sprite trackTexture;
        
        public WaterTrackParticle(int x, int y, float rotation)
        {
            InitDataMembers(x, y, rotation);
            RegisterEvents();
        }
        void InitDataMembers(int x, int y, float rotation)
        {
            // Rotates the offset (-42, 0) by the ship's angle, so the mark lands 42 pixels behind
            // (x, y): at rotation 0 it is at x - 42, and at π it is at x + 42.
            Vector2 trackDispPoint = Vector2.Transform(new Vector2(-42, 0), Matrix.CreateRotationZ(rotation));
            Vector2 shipPos = new Vector2(x, y);

            shipPos = shipPos + trackDispPoint;

            trackTexture = new Sprite((int)shipPos.X, (int)shipPos.Y, "Textures/track", 0.1f, (byte)Constants.Draws.Camera2D);
        }
        /// <summary>
        /// True once the mark has faded out.
        /// </summary>
        public bool Faded
        {
            get { return trackTexture.AlphaValue == 0; }
        }
        void RegisterEvents()
        {
            Engine.GameUpdated += UpdateParticle;
        }
        void KillEvents()
        {
            Engine.GameUpdated -= UpdateParticle;
        }
        void UpdateParticle()
        {
            // Once alpha reaches 0 the mark is hidden and unhooked from GameUpdated.
            if (trackTexture.AlphaValue > 255 || trackTexture.AlphaValue == 0)
            {
                trackTexture.Hide();
                KillEvents();
            }
            else
            {
                // Each tick lowers alpha by 15 and grows the scale by 0.03, so the mark fades and
                // widens together.
                trackTexture.AlphaValue -= 15;
                trackTexture.Scale += 0.03f;
            }
        }
    }
}

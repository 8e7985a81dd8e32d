/*
 * Animates one explosion particle. A sprite placed at a random offset grows to twice its starting
 * scale, then shrinks slowly while its alpha drops each tick. When alpha reaches 5 or less, the
 * sprite is hidden, the handler is unsubscribed and Passive is set, which is what Explosion polls
 * to discard it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OpenSea
{
    /// <summary>
    /// This class contains ship explosion animation implementation.
    /// </summary>
    class ExplosionParticle
    {
        private Sprite particleSprite;
        private byte vanishingRate;
        private float newScale;
        private bool passive, stopGrowing;
        public bool Passive
        {
            get { return passive; }
            set { passive = value; }
        }
        public ExplosionParticle(int x, int y)
        {
            InitDataMembers(x, y);
            RegisterEvents();
        }
        private void InitDataMembers(int x, int y)
        {
            stopGrowing = false;
            passive = false;
            particleSprite = new Sprite(x + CollectionOfMethods.RandomNumber(0, 20), y + CollectionOfMethods.RandomNumber(0, 20),
                "Particles/explosion", 0.06f, (byte)Constants.Draws.CameraAdditiveBlending2D, (float)CollectionOfMethods.RandomRationalNumber() * 0.4f, 
                 6.2831855f * (float)CollectionOfMethods.RandomRationalNumber());      
            // The growth target is double the starting scale; a start of 0.2 gives a target of
            // 0.4, and growth at 0.005 per tick takes 40 ticks.
            newScale = particleSprite.Scale * 2.0f;
            // The per-tick alpha decrement is drawn at random for each particle, so particles fade
            // at different speeds.
            vanishingRate = (byte)CollectionOfMethods.RandomNumber(1, 5);
        }
        private void RegisterEvents()
        {
            Engine.GameUpdated += Update;
        }
        private void KillEvents()
        {
            Engine.GameUpdated -= Update;
        }
        private void Update()
        {
             // stopGrowing latches on the first tick the target is reached, so later shrinking
             // below the target never restarts growth. The else branch shrinks by 0.0005 per tick,
             // ten times slower than growth.
             if ((particleSprite.Scale >= newScale) && (stopGrowing == false))
             {
                 stopGrowing = true;
             }
             if ((particleSprite.Scale < newScale) && (stopGrowing == false))
             {
                 particleSprite.Scale += 0.005f;
             }
             else if (particleSprite.Scale > 0)
             {
                 particleSprite.Scale -= 0.0005f;
             }
             // Fading, not scale, is what ends the particle.
             if (particleSprite.AlphaValue > 5)
              {
                  particleSprite.AlphaValue -= vanishingRate;
              }              
              else
              {
                  particleSprite.Hide();
                  KillEvents();
                  passive = true;
              } 
        }
    }
}

/*
 * Spawns ten particles at one point and tracks them until every one has finished, then drops its
 * list and unsubscribes from Engine.GameUpdated. The particles animate and hide themselves; this
 * class only collects the passive ones.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Collections.Generic;

namespace OpenSea
{
    /// <summary>
    /// Class, which is used to call explosion animation.
    /// </summary>
    class Explosion
    {
        private List<ExplosionParticle> explosionParticles;
        public Explosion(int x, int y)
        {
            InitDataMembers(x, y);
            RegisterEvents();
        }
        private void InitDataMembers(int x, int y)
        {
            explosionParticles = new List<ExplosionParticle>();
            for (int i = 0; i < 10; i++)
            {
                explosionParticles.Add(new ExplosionParticle(x, y));
            }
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
            // At most one passive particle is removed per tick. Returning right after Remove keeps
            // the foreach from advancing over a modified list, which would throw.
            if (explosionParticles.Count > 0)
            {
                foreach (ExplosionParticle part in explosionParticles)
                {
                    if (part.Passive == true)
                    {
                        explosionParticles.Remove(part);
                        return;
                    }
                }
            }
            else
            {
                // Runs once the list is empty; after KillEvents, Update is not called again, so
                // the null list is never read.
                explosionParticles = null;
                KillEvents();
            }
        }
    }
}

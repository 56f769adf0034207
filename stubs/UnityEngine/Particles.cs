// Stand-in for the Unity engine (UnityEngine): the particle system, as far as the game uses it (a
// burst on a hit). Nothing is drawn; it counts the particles it emits and logs each burst.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private int emitted;

        public void Emit(int count)
        {
            emitted += count;
            string path = name;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            Debug.Log(path + " emitted " + count + " particles (" + emitted + " in all)");
        }
    }
}

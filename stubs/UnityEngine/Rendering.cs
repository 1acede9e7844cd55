// Stand-in for the Unity engine (UnityEngine): sprites, sprite renderers and the camera. There is no art and
// nothing is drawn: they keep what the scripts set, for the player to show. Unity itself does not run here.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public enum SpriteDrawMode
    {
        Simple = 0,
        Sliced = 1,
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 size = new Vector2(1, 1);
        public SpriteDrawMode drawMode;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }
}

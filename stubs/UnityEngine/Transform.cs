// Stand-in for the Unity engine, not the engine itself: positions, turns and random draws, with
// only the members that the scripts in src/ call.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    /// <summary>
    /// Keeps the turn as Euler angles in 0..360. The scripts turn objects about z alone, so turns
    /// add up angle by angle and Translate follows the z turn.
    /// </summary>
    public class Transform
    {
        public Vector3 position;
        Vector3 angles;

        public Vector3 localEulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public void Rotate(float x, float y, float z)
        {
            localEulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z);
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            double turn = angles.z * System.Math.PI / 180;
            float cos = (float)System.Math.Cos(turn);
            float sin = (float)System.Math.Sin(turn);
            position = new Vector3(position.x + x * cos - y * sin, position.y + x * sin + y * cos, position.z + z);
        }

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? (angle + 360) % 360 : angle;
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// A draw within both bounds.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)source.NextDouble() * (max - min);
        }

        /// <summary>
        /// A draw from min up to, but never, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }
    }
}

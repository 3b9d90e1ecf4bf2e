using UnityEngine;

namespace UnityStandardAssets.Copy._2D
{
    /// <summary>
    /// The 2D character that Platformer2DUserControl drives: move sets the horizontal speed and a
    /// jump pushes it upward, both through its Rigidbody2D.
    /// </summary>
    [RequireComponent(typeof(Rigidbody2D))]
    public class PlatformerCharacter2D : MonoBehaviour
    {
        [SerializeField] private float m_Speed = 10f;
        [SerializeField] private float m_JumpPush = 400f;

        private Rigidbody2D m_Body;

        private void Awake()
        {
            m_Body = GetComponent<Rigidbody2D>();
        }

        public void Move(float move, bool jump)
        {
            m_Body.velocity = new Vector2(move * m_Speed, m_Body.velocity.y);
            if (jump)
            {
                m_Body.AddForce(new Vector2(0f, m_JumpPush));
            }
        }
    }
}

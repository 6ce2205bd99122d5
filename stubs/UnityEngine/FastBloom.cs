// Stand-in for the Standard Assets bloom image effect: only enabled is used, and nothing is drawn.
public class FastBloom : UnityEngine.MonoBehaviour
{
}

// Stand-in for NGUI's UIWidget, the base of the drawn GUI elements; nothing is drawn.
internal class UIWidget : UnityEngine.MonoBehaviour
{
}

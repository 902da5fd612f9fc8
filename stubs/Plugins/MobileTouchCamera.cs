// Stand-in for BitBenderGames' Mobile Touch Camera asset (the camera pan/pinch component): it moves
// nothing; the host or a test sets IsDragging/IsPinching to stand for a pan or a pinch in progress.
namespace BitBenderGames
{
    public class MobileTouchCamera : UnityEngine.MonoBehaviour
    {
        public static bool IsDragging { get; set; }
        public static bool IsPinching { get; set; }
    }
}

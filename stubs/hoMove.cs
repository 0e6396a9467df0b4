// Stand-in for hoMove, the traffic cars' waypoint mover: keeps a pause only.
public class hoMove : UnityEngine.MonoBehaviour
{
	public bool paused;
	public void Pause() => paused = true;
}

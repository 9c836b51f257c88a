/// <summary>
/// Base countdown: startTimeCount restarts a CountDown coroutine that calls timeCounting with the
/// remaining seconds every frame. It calls timeUp once when the time reaches zero, and subclasses
/// override both hooks.
/// </summary>
[System.Serializable]
public class TimeCount : MyMonoBehaviour
{
	public virtual void startTimeCount(float seconds)
	{
		StopCoroutine("CountDown");
		// The coroutine is started by name, which is what allows StopCoroutine("CountDown") to
		// stop it.
		StartCoroutine("CountDown", seconds);
	} // startTimeCount

	public virtual void stopCoroutine()
	{
		StopCoroutine("CountDown");
	} // stopCoroutine

	public virtual System.Collections.IEnumerator CountDown(float seconds)
	{
		for (;;) {
			timeCounting(seconds);
			
			float deltaT = UnityEngine.Time.deltaTime;
			seconds -= deltaT;
			
			if (seconds > 0) {
				yield return null;
			} else {
				timeUp();
				break;
			}
		}
	} // CountDown
	
	virtual protected void timeCounting(float seconds) // 會跑很多次(CountDown裡的回圈)
	{
		
	} // timeCounting
	
	virtual protected void timeUp()
	{
		
	} // timeUp
}

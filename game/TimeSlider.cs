/// <summary>
/// A frame-driven countdown shown on a UI Slider. startTime and startCount reset nowTime to timeMax
/// and restart the CountDown coroutine. Each frame that is not paused, the coroutine subtracts
/// deltaTime, adds it to GlobalValues.score and shows nowTime / timeMax on the slider. stopTime
/// pauses the count without ending the coroutine, and timeOutFunc runs once when time runs out.
/// </summary>
[System.Serializable]
public class TimeSlider : MyMonoBehaviour
{
	public UnityEngine.GameObject timeSlider;

	private float nowTime;
	protected float timeMax;
	private bool isStop;

	public virtual void startCount()
	{
		nowTime = timeMax;
		
		startTime();
	}
	
	public virtual void transTime(float time)
	{
		// For example, 15 seconds left of 60 sets the slider to 0.25.
		float timeValue = time / timeMax;
		
		timeSlider.GetComponent<UnityEngine.UI.Slider>().normalizedValue = timeValue;
	}

	public virtual void setSliderValue(float value)
	{
		timeSlider.GetComponent<UnityEngine.UI.Slider>().normalizedValue = value;
	}
	
	public virtual void stopTime()
	{
		isStop = true;
	}
	
	public virtual void setTime(float s)
	{
		// Keeps the paused state, so after stopTime the new time is shown but does not count down.
		StopCoroutine("CountDown");
		
		nowTime = s;
		transTime(nowTime);
		
		StartCoroutine("CountDown");
	}
	
	public virtual void startTime()
	{
		StopCoroutine("CountDown");
		
		nowTime = timeMax;
		isStop = false;
		
		StartCoroutine("CountDown");
	}
	
	public virtual System.Collections.IEnumerator CountDown()
	{
		bool isRepeat = true;
		
		while (isRepeat) {
			
			if (!isStop) {
				
				timeCounting(nowTime);
				
				var deltaT = UnityEngine.Time.deltaTime;
				nowTime -= deltaT;

				GlobalValues.score += deltaT;
			}
			
			// Clamped at 0, so the slider ends exactly empty before timeOutFunc runs.
			if (nowTime < 0) {
				nowTime = 0;
			}
			
			if (nowTime >= 0) {
				transTime(nowTime);
			}
			
			if (nowTime <= 0) {
				timeOutFunc();
				isRepeat = false;
				break;
			}
			
			yield return null;
		} // while
	} // CountDown
	
	virtual public void timeCounting(float nowTime) // 會跑很多次(CountDown裡的while回圈)
	{
		
	} // timeCounting
	
	virtual public void timeOutFunc()
	{
		
	} // timeOutFunc
}

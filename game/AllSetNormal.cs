/// <summary>
/// Sends the "normal" trigger to every child tile except those at GlobalValues.firstBtnIndex and
/// thisI, then resets thisI to -1.
/// </summary>
[System.Serializable]
public class AllSetNormal : MyMonoBehaviour
{
	public virtual void setAllNormal()
	{
		int childCount = CachedTransform().childCount;
		
		for (int i = 0; i < childCount; i++) {
			if (i != GlobalValues.firstBtnIndex && i != GlobalValues.thisI)
				CachedTransform().GetChild(i).GetComponent<BtnNumberCtrlParent>().setAnime("normal");
		}

		GlobalValues.thisI = -1;
	}
}

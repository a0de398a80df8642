using UnityEngine;

/// <summary>
/// Keeps the atoms this one is linked to and turns toward them each frame unless a drag is in
/// progress.
/// </summary>
public class Storking_ : MonoBehaviour
{
	float[] mTargetDistance;
	public GameObject[] mTarget;
	float mSpeed;
	Vector3 defRot;
	public int mCount = 0;

	private bool mEnableUpdate = true;

	void Start()
	{
		mSpeed = 2.0f;
		mTargetDistance = new float[mTarget.Length];
		defRot = transform.localRotation.eulerAngles;
	}

	void Update()
	{
		if (mEnableUpdate)
		{
			// Runs over the first mCount slots, where DeleteFriend keeps the targets packed.
			for (int i = 0; i < mCount; i++)
			{
				if (mTarget[i] == null)
					continue;

				gameObject.transform.LookAt(mTarget[i].transform.position);
			}
			// Puts back the rotation saved in Start, so the LookAt calls above leave no lasting
			// turn.
			transform.localRotation = Quaternion.Euler(defRot);
		}
	}

	/// <summary>
	/// mTarget must have a free slot at mCount; a full array throws.
	/// </summary>
	public void setTarget(GameObject obj)
	{
		mTarget[mCount] = obj;
		mTargetDistance[mCount] = Vector3.Distance(gameObject.transform.position, obj.transform.position);
		mCount++;
	}

	/// <summary>
	/// Moves the last target into the freed slot, so the targets stay packed at the front of
	/// mTarget and mCount stays in step with PairManagerScript.
	/// </summary>
	public void DeleteFriend(GameObject obj)
	{
		for(int i = 0; i < mCount; i++)
		{
			if(mTarget[i] == obj.gameObject)
			{
				mTarget[i] = mTarget[mCount - 1];
				mTarget[mCount - 1] = null;
				mCount--;
				break;
			}
		}
	}

	/// <summary>
	/// Called by ClickMove through SendMessage.
	/// </summary>
	public void BeginDrag()
	{
		mEnableUpdate = false;
	}

	public void EndDrag()
	{
		mEnableUpdate = true;
	}
}

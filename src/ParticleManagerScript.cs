using UnityEngine;

public class ParticleManagerScript : MonoBehaviour {

	//created particles
	public GameObject[] mParticles;
	//number of atoms per group
	public int mMaxAtomNumber = 4;
	//atom base names
	public string[] mAtomNames;
	//particle prefab
	public GameObject mParticleObj;
	public GameObject mInnerCam;
	private MouseLineControllerScript mScr;
	public AtomScript.AtomType mSearchType;
	//particles have been deleted
	private bool resetFlag;
	//particles have been created
	private bool searchFlag;
	//selected atom base name
	private string mSelectedName;
	private int count;
	// Use this for initialization
	void Awake () {
	
		// mInnerCam must carry a MouseLineControllerScript, because Update reads it every frame.
		mScr = mInnerCam.GetComponent<MouseLineControllerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		// searchFlag makes the particles be created once per selection and not on every frame of
		// the click state.
		if(mScr.mCurrentState == MouseLineControllerScript.controllerState.STATE_CLICK_ONE && searchFlag == false)
		{
					
			changeName ();
			searchObj();		
		}
		//Delete the particles when no atom is selected
		else if(mScr.mSelectObj0 == null && !resetFlag)
		{
			deleteObj();
		}
	}

	void changeName()
	{
		// Types that are not listed leave mSelectedName unchanged; mAtomNames needs at least five
		// entries.
		switch (mScr.mSelectObj0.GetComponent<AtomScript>().mType)
		{
			case AtomScript.AtomType.TYPE_RIGHT_EYE: 
				mSelectedName = mAtomNames[0];
				break;
			case AtomScript.AtomType.TYPE_LEFT_EYE: 
				mSelectedName = mAtomNames[1];
				break;
			case AtomScript.AtomType.TYPE_NOSE: 
				mSelectedName = mAtomNames[2];
				break;
			case AtomScript.AtomType.TYPE_MOUSE:
				mSelectedName = mAtomNames[3];
				break;
			case AtomScript.AtomType.TYPE_FACE_BASE:
				mSelectedName = mAtomNames[4];
				break;
		}
	}

	//Create a particle on each atom of the selected group
	public void searchObj()
	{
		for(int i=0; i<mMaxAtomNumber; i++){
			//atom effect
			string _atomName = mSelectedName + (i+1);
			// If no object has that name, Find returns null and the next line throws.
			GameObject _atom = GameObject.Find(_atomName);
			GameObject _prtclInstance = (GameObject)Instantiate(mParticleObj,_atom.transform.position, mParticleObj.transform.rotation);
			_prtclInstance.transform.parent = _atom.transform;
			// mParticles must hold at least mMaxAtomNumber slots.
			mParticles[i] = _prtclInstance;
		}
		searchFlag = true;
		resetFlag = false;
	}

	//delete the particles
	public void deleteObj()
	{
		for(int i=0; i<mMaxAtomNumber; i++)
		{
			// Slots that are still empty are passed to Destroy as well.
			Destroy(mParticles[i]);
		}
		resetFlag = true;
		searchFlag = false;
		mSelectedName = "";
	}

}

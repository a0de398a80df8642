/*
 * Keeps an atom's links packed in the first mCountPair slots of mPairs, capped at mMaxCountPair.
 * setPair ignores a duplicate or a call at the cap. deletePair moves the last link into the freed
 * slot, so order is not kept; links [A,B,C] minus A become [C,B].
 */
using UnityEngine;

public class PairManagerScript : MonoBehaviour
{
    public GameObject[] mPairs;
    public int mCountPair = 0;
    /// <summary>
    /// mPairs needs at least this many slots, as setPair writes at index mCountPair.
    /// </summary>
    public int mMaxCountPair = 4;

    public void setPair(GameObject obj)
    {
        if (mCountPair >= mMaxCountPair)
            return;
        bool exist = false;
        for (int i = 0; i < mCountPair; i++)
        {
            if (mPairs[i] == obj.gameObject)
            {
                exist = true;
                break;
            }
        }
        if (!exist)
        {
            mPairs[mCountPair] = obj.gameObject;
            mCountPair++;
        }
    }

    public void deletePair(GameObject obj)
    {
        for (int i = 0; i < mCountPair; i++ )
        {
            if (mPairs[i] == obj.gameObject)
            {
                mPairs[i] = mPairs[mCountPair - 1];
                mPairs[mCountPair - 1] = null;
                mCountPair--;
                break;
            }
        }
    }

    public bool searchPair(GameObject obj)
    {
        bool ret = false;
        for (int i = 0; i < mCountPair; i++)
        {
            if (mPairs[i] == obj.gameObject)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
}

/*
 * Owns the face's part objects and rebuilds them from the atoms every frame. For each type before
 * TYPE_MAX, OnUpdateFace asks FaceAtomBridge for a sprite index, offset, rotation and scale, and
 * writes them onto that part's SpriteRenderer and transform. Awake keeps a single manager across
 * scene loads, caches the renderers and stores each part's starting local position, which ApplyPos
 * adds to every offset. The Apply...Pow methods offer a separate, threshold-based way to pick
 * sprites. Other code reaches the manager through Instance, which finds it in the scene on first
 * use.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FaceParts
{
    public string name;                 //パーツの名称
    public Sprite spriteImg;
    /// <summary>
    /// Threshold that the Apply...Pow methods compare their value against.
    /// </summary>
    public float selectPow;
}

public class FaceManager : MonoBehaviour {

    public enum DebugFace{
        FaceBase = 0,
        Hair,
        EyeRight,
        EyeLeft,
        Mouth,
        Nose,
    }
    
    /// <summary>
    /// Labels in the same order as the DebugFace values.
    /// </summary>
    private string[] texts = {
        "FaceBase", "Hair", "EyeRight", "EyeLeft", "Mouth", "Nose"
    };

    //--------------------------
    //--------------------------
    protected static FaceManager instance;
    /// <summary>
    /// Finds the FaceManager in the scene on first access and caches it; if none exists it logs an
    /// error and returns null.
    /// </summary>
    public static FaceManager Instance
    {
        get
        {
            if( instance == null )
            {
                instance = (FaceManager)FindObjectOfType(typeof(FaceManager));
                if( instance == null )
                {
                    Debug.LogError( "SoundManager Instance Error" );
                }
            }
            
            return instance;
        }
    }
    //--------------------------
//-- デバック用描画表示変数
    public DebugFace     debugFace = DebugFace.FaceBase;      //現在いじっている顔

    public  GameObject      cameraManager;
    private int           selected = 0;         //配列でどのオブジェクトが選択されているか
    private GameObject    facePartsObj;         //表示しているノード
    private float         selectNum;        //現在の選択No
    private Vector2       posNum2D;               //現在のポジション値
    private Vector2       scaleNum2D   = new Vector2(1.0f, 1.0f);      //現在の拡大値
    private float         rotateNum = 0;               //現在の角度
    public  bool          isDebugMode = false;
    //--------------------------
    //  初期化
    //--------------------------
    public GameObject faceBaseObj;
    public GameObject hairObj;
    public GameObject eyeRightObj;
    public GameObject eyeLeftObj;
    public GameObject mouthObj;
    public GameObject noseObj;

    SpriteRenderer faceBaseRender;
    SpriteRenderer hairRender;
    SpriteRenderer eyeRightRender;
    SpriteRenderer eyeLeftRender;
    SpriteRenderer mouthRender;
    SpriteRenderer noseRender;

    public FaceParts[] faceBase;
    public FaceParts[] hairs;
    public FaceParts[] eyeRight;
    public FaceParts[] eyeLeft;
    public FaceParts[] mouth;
    public FaceParts[] nose;

    /// <summary>
    /// Filled in Awake for each type before TYPE_MAX; ApplyPos reads it on every frame.
    /// </summary>
    private Vector3[] initPosList; // indexはAtomType

    /// <summary>
    /// アタッチする
    /// </summary>
    private void Awake(){
        // Destroy takes effect at the end of the frame, so a duplicate still runs the rest of
        // Awake. All six part objects must be assigned, because their renderers are fetched
        // without null checks.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("FaceManager");
        if (objs.Length > 1) {
            Destroy(this.gameObject);
        }
        else {
            DontDestroyOnLoad(this.gameObject);
        }

        faceBaseRender = faceBaseObj.GetComponent<SpriteRenderer>();
        hairRender = hairObj.GetComponent<SpriteRenderer>();
        eyeRightRender = eyeRightObj.GetComponent<SpriteRenderer>();
        eyeLeftRender = eyeLeftObj.GetComponent<SpriteRenderer>();
        mouthRender = mouthObj.GetComponent<SpriteRenderer>();
        noseRender = noseObj.GetComponent<SpriteRenderer>();

        initPosList = new Vector3[(int)AtomScript.AtomType.TYPE_MAX];

        // 最初の座標保存
        for (int i = (int)AtomScript.AtomType.TYPE_RIGHT_EYE; i < (int)AtomScript.AtomType.TYPE_MAX; i++)
        {
            // GetFaceObject reads through Instance, so this relies on Instance resolving during
            // Awake.
            GameObject obj = GetFaceObject((AtomScript.AtomType)i);
            if(obj != null)
                initPosList[i] = obj.transform.localPosition;
        }

        // Hair starts hidden, and OnUpdateFace stops before TYPE_HAIR, so the per-frame loop never
        // updates it.
        hairObj.SetActive(false);
    }

	void Start ()
    {
        Hair3PointCalc();
    }

    void Update()
    {
        OnUpdateFace();
    }

    void Hair3PointCalc()
    {
    }

    /// <summary>
    /// Requires at least four atoms of the type, as atoms[3] is read directly; the six distances
    /// follow the pair order given in the comments below.
    /// </summary>
    void Parts4PCalc(AtomScript.AtomType argAtomType)
    {
        GameObject[] list = GameObject.FindGameObjectsWithTag("Atom");
        List<GameObject> atoms = new List<GameObject>();

        foreach (var data in list)
        {
            AtomScript atom = data.GetComponent<AtomScript>();
            if (atom.mType == argAtomType)
            {
                // 要素追加
                atoms.Add(data);
            }
        }

        List<float> distances = new List<float>();
        //アトムとアトムの距離をかんたんのぱたーんを求める

        //0=1
        distances.Add(Vector3.Distance(atoms[0].transform.position,atoms[1].transform.position));
        //0=2
        distances.Add(Vector3.Distance(atoms[0].transform.position,atoms[2].transform.position));
        //0=3
        distances.Add(Vector3.Distance(atoms[0].transform.position,atoms[3].transform.position));
        //1=2
        distances.Add(Vector3.Distance(atoms[1].transform.position,atoms[2].transform.position));
        //1=3
        distances.Add(Vector3.Distance(atoms[1].transform.position,atoms[3].transform.position));
        //2=3
        distances.Add(Vector3.Distance(atoms[2].transform.position,atoms[3].transform.position));

        float maxDistance = 0f;
        int select = 0;

        // maxDistance stays 0 and select is never used, so nothing comes out of this loop.
        for(int i =0; i < distances.Count; i++)
        {
            if(distances[i] > maxDistance)
                select = i;
        }
    }

    /// <summary>
    /// Covers right eye, left eye, nose, mouth and face base. Position, rotation and scale are
    /// rewritten each frame for any part whose object is set, so a manual change to them lasts only
    /// until the next Update.
    /// </summary>
    void  OnUpdateFace()
    {
        // 全ての顔部品について調べる
        for (int i = (int)AtomScript.AtomType.TYPE_RIGHT_EYE; i < (int)AtomScript.AtomType.TYPE_MAX; i++)
        {
            // パーツの切り替え
            var type = (AtomScript.AtomType) i;
            // Index, offset, scale and angle are all computed before anything is applied, and each
            // FaceAtomBridge call rescans the tagged atoms.
            int idx = FaceAtomBridge.GetFacePartsIdx(type);
            
            Vector2 pos = FaceAtomBridge.GetPosOffset(type);
            
            // 現在の大きさと、見本の大きさから割り出される増減率を大きさ変化に渡す
            Vector2 scale = FaceAtomBridge.GetScale(type);

            // 現在の各三角形の傾きから角加速度を割り出して変化させる パーツはAtomTypeの順番になっている
            float rot = FaceAtomBridge.GetRotation(type);

            // 線の本数{1,2,3}で切り替える　配列の大きさ外も気兼ねなく渡す
            SwitchFaceType(type, idx);

            // 線のパーツオフセットが指定されていたら場所移動 初期位置も足す
            ApplyPos(type, pos);

            // 計算をオブジェクトに適用する
            ApplyRotation(type, rot);
            ApplyScale(type, scale);
        }
    }

    /// <summary>
    /// Maps a type to its inspector array; TYPE_MAX, or any value without a case, gives null.
    /// </summary>
    public FaceParts[] GetFacePartsByType(AtomScript.AtomType type)
    {
        switch (type)
        {
            case AtomScript.AtomType.TYPE_RIGHT_EYE:
                return eyeRight;
            case AtomScript.AtomType.TYPE_LEFT_EYE:
                return eyeLeft;
            case AtomScript.AtomType.TYPE_NOSE:
                return nose;
            case AtomScript.AtomType.TYPE_MOUSE:
                return mouth;
            case AtomScript.AtomType.TYPE_HAIR:
                return hairs;
            case AtomScript.AtomType.TYPE_FACE_BASE:
                return faceBase;
        }
        return null;
    }

    /// <summary>
    /// Reads the fields through Instance rather than this, so it returns the objects of whichever
    /// manager Instance resolved to.
    /// </summary>
    public GameObject GetFaceObject(AtomScript.AtomType type)
    {
        switch (type)
        {
            case AtomScript.AtomType.TYPE_RIGHT_EYE:
                return Instance.eyeRightObj;
            case AtomScript.AtomType.TYPE_LEFT_EYE:
                return Instance.eyeLeftObj;
            case AtomScript.AtomType.TYPE_NOSE:
                return Instance.noseObj;
            case AtomScript.AtomType.TYPE_MOUSE:
                return Instance.mouthObj;
            case AtomScript.AtomType.TYPE_HAIR:
                return Instance.hairObj;
            case AtomScript.AtomType.TYPE_FACE_BASE:
                return Instance.faceBaseObj;
        }
        return null;
    }

    /// <summary>
    /// Returns false and leaves the sprite as it is when the type has no array or object, the index
    /// is out of range, or the renderer or entry is missing. With a three-entry array, index 3 is
    /// rejected and index 2 is applied.
    /// </summary>
    public bool SwitchFaceType(AtomScript.AtomType type, int partsIdx)
    {
        var array = GetFacePartsByType(type);
        var obj = GetFaceObject(type);
        if (array != null && obj != null && partsIdx >= 0 && partsIdx < array.Length)
        {
            var render = obj.GetComponent<SpriteRenderer>();
            if (render != null && array[partsIdx] != null)
            {
                render.sprite = array[partsIdx].spriteImg;
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// The final local position is the start position plus the offset, with z set to 0; a part that
    /// started at (1,2,5) with offset (0,0) lands at (1,2,0). The type must be below TYPE_MAX to
    /// index initPosList.
    /// </summary>
    public void ApplyPos(AtomScript.AtomType type, Vector2 argPos2D)
    {
        GameObject obj = GetFaceObject(type);
        if (obj != null)
        {
            // 初期座標足す
            var pos = initPosList[(int)type];
            argPos2D += new Vector2(pos.x , pos.y);

            ApplyPosChange(obj, argPos2D);
        }
    }

    public void ApplyRotation(AtomScript.AtomType type, float argRotation)
    {
        GameObject obj = GetFaceObject(type);
        if (obj != null)
        {
            ApplyRotationChange(obj, argRotation);
        }
    }

    public void ApplyScale(AtomScript.AtomType type, Vector2 argScale2D)
    {
        GameObject obj = GetFaceObject(type);
        if (obj != null)
        {
            ApplyScaleChange(obj, argScale2D);
        }
    }

    private void ApplyPosChange(GameObject argObj, Vector2 argPos2D)
    {
        argObj.transform.localPosition = new Vector3(argPos2D.x, argPos2D.y, 0);      //顔表示位置変更
    }

    private void ApplyRotationChange(GameObject argObj, float argRotation)
    {
        // Only the z angle is set, so the part turns within the 2D plane.
        argObj.transform.localRotation = Quaternion.Euler(0f, 0f, argRotation);  //顔表示角度変更
    }

    private void ApplyScaleChange(GameObject argObj, Vector2 argScale2D)
    {
        argObj.transform.localScale = new Vector3(argScale2D.x, argScale2D.y, 0);       //顔表示拡大変更
    }
    
    void OnGUI()
	{
	}

    //--------------------------
    //---↓　usage                  設定関数---START
    //--------------------------

    //--------------------------
    //---【FaceBase】---
    public void ApplyFaceBasePow(float argSelectPow)
    {
        // Every entry whose selectPow is below the value is applied in turn, so the last one wins.
        // With thresholds 0, 0.5 and 0.8, a value of 0.6 ends on the 0.5 sprite and a value of 0
        // changes nothing. The highest passing threshold wins only if the array is sorted by
        // rising selectPow.
        for (int i = 0;i < faceBase.Length;i++ )
        {
            if (argSelectPow > faceBase[i].selectPow)
            {
                faceBaseRender.sprite = faceBase[i].spriteImg;
            }
        }
    }

    //---【Hair】---
    public void ApplyHairPow(float argSelectPow)
    {
        // Same threshold rule; the sprite is set even while hairObj is inactive and shows once it
        // is enabled.
        for (int i = 0; i < hairs.Length; i++)
        {
            if (argSelectPow > hairs[i].selectPow)
            {
                hairRender.sprite = hairs[i].spriteImg;
            }
        }
    }

    //---【EyeLeft】---
    public void ApplyEyeLeftPow(float argSelectPow)
    {
        // Same threshold rule as ApplyFaceBasePow, for the left eye renderer.
        for (int i = 0; i < eyeLeft.Length; i++)
        {
            if (argSelectPow > eyeLeft[i].selectPow)
            {
                eyeLeftRender.sprite = eyeLeft[i].spriteImg;
            }
        }
    }

    //---【EyeRight】---
    public void ApplyEyeRightPow(float argSelectPow)
    {
        // Same threshold rule, for the right eye renderer.
        for (int i = 0; i < eyeRight.Length; i++)
        {
            if(argSelectPow >  eyeRight[i].selectPow)
            {
                eyeRightRender.sprite = eyeRight[i].spriteImg;
            }
        }
    }

    //---【Mouth】---
    public void ApplyMouthPow(float argSelectPow)
    {
        // Same threshold rule, for the mouth renderer.
        for (int i = 0; i < mouth.Length; i++)
        {
            if (argSelectPow >  mouth[i].selectPow)
            {
                mouthRender.sprite = mouth[i].spriteImg;
            }
        }
    }

    //---【Nose】---
    public void ApplyNosePow(float argSelectPow)
    {
        // Same threshold rule, for the nose renderer.
        for (int i = 0; i < nose.Length; i++)
        {
            if (argSelectPow >  nose[i].selectPow)
            {
                noseRender.sprite = nose[i].spriteImg;
            }
        }
    }
    //--------------------------
    //---↑　usage                  設定関数---END
    //--------------------------
}

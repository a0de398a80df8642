/*
 * Turns the atoms placed in the scene into the values FaceManager applies to each face part every
 * frame. Atoms are found by the Atom tag and filtered by their AtomScript type. Their line counts
 * from PairManagerScript choose a sprite index, and the long axis picked by CalcGetAxisInfo gives
 * the part's rotation. Position offset and scale are fixed at zero and one. All methods are static
 * and rescan the scene on each call, so nothing is kept between frames.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FaceAtomとFaceControlerを橋渡しするやつ
/// </summary>
public class FaceAtomBridge : MonoBehaviour
{
    /// <summary>
    /// Output of CalcGetAxisInfo: a long axis with its two end atoms, and a short axis from two
    /// other atoms; GetRotation reads only longAxis.
    /// </summary>
    class AxisInfo
    {
        public Vector2 longAxis;
        public Vector2 shortAxis;
        public GameObject longAxisObj0;
        public GameObject longAxisObj1;
        public GameObject shortAxisObj0;
        public GameObject shortAxisObj1;
    };
    
    /// <summary>
    /// Line counts are gathered in the order the tag search returns the atoms, and an atom without
    /// PairManagerScript counts as 0; FaceManager uses the result as an index into that part's
    /// sprite array.
    /// </summary>
    public static int GetFacePartsIdx(AtomScript.AtomType type)
    {
        // 指定したAtomTypeに含まれるAtomのリストを取得する
        List<GameObject> list = GetAtomList(type);

        // テンポラリ変数作成. 本数数
        int[] lineState = new int[list.Count];
        if (list != null)
        {
            // 全てのAtomの線の本数取得する
            int i = 0;
            foreach (GameObject obj in list)
            {
                PairManagerScript pair = obj.GetComponent<PairManagerScript>();
                if (pair != null)
                {
                    lineState[i] = pair.mCountPair;
                }
                i++;
            }

            // 全てのAtomの線の本数から考えて
            // どのパーツが適用できるかを判定する
            return LineNumber.CalcGetAtomLineNum_fromLineState(lineState);
        }
        return 0;
    }
    
    public static Vector2 GetPosOffset(AtomScript.AtomType type)
    {
        // パーツの中心部が基準だから今は調整の必要なし
		return new Vector2(0, 0);
    }
    
    public static float GetRotation(AtomScript.AtomType type)
    {
        if (type == AtomScript.AtomType.TYPE_FACE_BASE)
            return 0;

        // type内のatomの位置を使って軸を求める
        AxisInfo info = CalcGetAxisInfo(type);
        // A zero long axis gives 0; it is left when the type has fewer than two atoms or the
        // chosen pair overlaps. Otherwise a longAxis of (1,1) gives 45 degrees and (-1,0) gives
        // 180. Because longAxis is a minus b, swapping the pair order turns the angle by 180.
        if (info != null && info.longAxis.magnitude > 0)
        {
            // 角度計算
            // 2D平面なので基本的にdeltaZは0
            // Atan2にはdeltaYとdeltaXをdegreeに変換して入力
            return Mathf.Atan2(info.longAxis.y, info.longAxis.x) * Mathf.Rad2Deg;
        }
        return 0;
    }
    
    public static Vector2 GetScale(AtomScript.AtomType type)
    {
        // とりあえず線の大きさ計算とかめんどくさいので1,1で
        return new Vector2(1, 1);
    }
    
    /// <summary>
    /// Each tagged object must carry AtomScript, since mType is read without a null check; the
    /// returned list is never null and may be empty.
    /// </summary>
    static List<GameObject> GetAtomList(AtomScript.AtomType type)
    {
        // 全ての配置されているアトムを探す
        GameObject[] list = GameObject.FindGameObjectsWithTag("Atom");
        List<GameObject> ret = new List<GameObject>();

        foreach (var data in list)
        {
            AtomScript atom = data.GetComponent<AtomScript>();
            if (atom.mType == type)
            {
                // 要素追加
                ret.Add(data);
            }
        }
        return ret;
    }
    
    /// <summary>
    /// Visits each unordered pair once, as bIdx starts at aIdx and equal indices are skipped. A
    /// pair longer than maxLength becomes the long axis, and the first two other atoms in list
    /// order become the short axis.
    /// </summary>
    static AxisInfo CalcGetAxisInfo(AtomScript.AtomType type)
    {
        float maxLength = -1;
        AxisInfo retAxisInfo = new AxisInfo();
        List<GameObject> list = GetAtomList(type);
        if (list != null)
        {
            for (int aIdx = 0; aIdx < list.Count; ++aIdx)
            {
                for (int bIdx = aIdx; bIdx < list.Count; ++bIdx)
                {
                    if (aIdx == bIdx)
                        continue;

                    var a = list[aIdx];
                    var b = list[bIdx];
                    if (a != null && b != null)
                    {
                        // ラインベクトル計算
                        Vector3 line = a.transform.position - b.transform.position;
                        // Drops z so the length compared below is the distance in the XY plane.
                        line = new Vector3(line.x, line.y, 0);
                        float length = line.magnitude;
                        // 長軸取得
                        if (length > maxLength)
                        {
                            // 長軸情報格納
                            retAxisInfo.longAxisObj0 = a;
                            retAxisInfo.longAxisObj1 = b;
                            retAxisInfo.longAxis = line;

                            // 短軸取得 (a,bには登録されていないのを渡して登録する)
                            int indexC = -1;
                            int indexD = -1;
                            
                            // indexC takes the first index outside the pair, and indexD the next
                            // such index after it; with atoms 0..3 and the pair (0,2), C is 1 and
                            // D is 3.
                            for (int i = 0; i < list.Count; ++i)
                            {
                                if (indexC < 0)
                                {
                                    if (i != aIdx && i != bIdx)
                                    {
                                        indexC = i;
                                    }
                                }
                                // Cで登録できなかったらDもいらない
                                else if(indexD < 0)
                                {
                                    if (i != aIdx && i != bIdx && i != indexC)
                                    {
                                        indexD = i;
                                    }
                                }
                            }

                            // With fewer than four atoms maxLength is never updated, so every later
                            // pair overwrites the long axis. The result is then whichever pair
                            // came last, not the longest.
                            if (indexC >= 0 && indexD >= 0)
                            {
                                // 置くは２つ受け取れなかった場合そもそも軸が求められないのでここで終了
                                retAxisInfo.shortAxisObj0 = list[indexC];
                                retAxisInfo.shortAxisObj1 = list[indexD];
                                // shortAxis取得
                                retAxisInfo.shortAxis =
                                    retAxisInfo.shortAxisObj0.transform.position -
                                    retAxisInfo.shortAxisObj1.transform.position;

                                // 次の比較の為に保存
                                maxLength = length;
                            }
                        }
                    }
                }
            }
        }

        return retAxisInfo;
    }
}

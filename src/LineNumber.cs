/*
 * Picks the most frequent value in an array of small integers; the two static checks log an error
 * when the expected answer is not returned.
 */
using UnityEngine;

public class LineNumber : MonoBehaviour {

    private static void test1234()
    {
        Debug.Log("tet1234");
        int[] lineNumber = new int[4];
        lineNumber[0] = 1;
        lineNumber[1] = 2;
        lineNumber[2] = 3;
        lineNumber[3] = 4;

        int v = CalcGetAtomLineNum_fromLineState(lineNumber);

        if (v != 4)
        {
            Debug.LogError("Error " + v);
        }
    }

    private static void test1224()
    {
        Debug.Log("tet1224");
        int[] lineNumber = new int[4];
        lineNumber[0] = 1;
        lineNumber[1] = 2;
        lineNumber[2] = 2;
        lineNumber[3] = 4;

        int v = CalcGetAtomLineNum_fromLineState(lineNumber);

        if (v != 2)
        {
            Debug.LogError("Error " + v);
        }
    }

    /// <summary>
    /// Counts each value below 10 into a ten-slot histogram, then scans it. The &gt;= comparison
    /// makes ties go to the larger value: 1,2,3,4 gives 4, 1,2,2,4 gives 2, and an empty array
    /// gives 9.
    /// </summary>
    public static int CalcGetAtomLineNum_fromLineState(int[] lineNumber)
    {
        int[] numbers = new int[10];

        foreach (int n in lineNumber)
        {
            if (n < numbers.Length)
            {
                numbers[n]++;
            }
        }

        int maxID = -1;
        int maxCount = -1;
        int index = 0;

        foreach(int n in numbers)
        {
            if (n >= maxCount)
            {
                maxCount = n;
                maxID = index;
            }
            index++;
        }


        return maxID;
    }
}

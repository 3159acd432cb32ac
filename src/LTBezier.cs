/*
 * Cubic Bézier curve that can be sampled by travelled distance instead of raw parameter, using a
 * table of cumulative chord lengths built once in the constructor.
 */
using UnityEngine;

#region Class Declarations

public class LTBezier
{

    public float length;
    private Vector3 a;
    private Vector3 aa;
    private Vector3 bb;
    private Vector3 cc;
    private float len;
    private float[] arcLengths;

    public LTBezier(Vector3 a, Vector3 b, Vector3 c, Vector3 d, float precision)
    { // bezier constructor
        this.a = a;
        // Power-basis coefficients, so bezierPoint can evaluate the curve with Horner's scheme.
        aa = (-a + 3 * (b - c) + d);
        bb = (3 * (a + c) - 6 * b);
        cc = (3 * (b - a));

        //	generate the control points
        len = 1.0f / precision;

        //	generate the control point lengths

        arcLengths = new float[(int)len + 1];
        arcLengths[0] = 0;

        Vector3 cur, prev = a;
        float clen = 0.0f;
        // With precision 0.25, len is 4: points at t 0.25, 0.5, 0.75 and 1 fill arcLengths[1..4],
        // and the last entry is the total length.
        for (int i = 1; i <= len; i++)
        {
            cur = bezierPoint(i * precision);
            clen += (prev - cur).magnitude;
            arcLengths[i] = clen;
            prev = cur;
        }
        length = clen;
    }

    private float map(float u)
    {
        float targetLength = u * arcLengths[(int)len];
        int low = 0;
        int high = (int)len;
        int index = 0;

        // Binary search for the table index near the target length.
        while (low < high)
        {
            index = low + (high - low) / 2;
            if (arcLengths[index] < targetLength)
            {
                low = index + 1;
            }
            else
            {
                high = index;
            }
        }
        if (arcLengths[index] > targetLength)
            index--;
        if (index < 0)
            index = 0;

        // Linear interpolation between samples; for arcLengths {0,1,3,4,6} and u 0.5, target 3
        // yields index 1, giving (1+(3-1)/(3-1))/4 = 0.5.
        return (index + (targetLength - arcLengths[index]) / (arcLengths[index + 1] - arcLengths[index])) / len;
    }

    private Vector3 bezierPoint(float t)
    { // point at time
        return ((aa * t + bb) * t + cc) * t + a;
    }

    public Vector3 point(float t)
    { // point at distance
        return bezierPoint(map(t));
    }


}
#endregion

/*
 * Evaluates a configurable comparison between two integers, or runs a predicate supplied by the
 * caller. The comparison is chosen by a CheckOperation value, so a check can be stored as data
 * (two numbers and an operator) and evaluated later.
 */
using UnityEngine;
using System;



public class BaseMathOperation
{
    /// <summary>
    /// Returns whether nValue0 relates to nValue1 as the operation says, with nValue0 on the left.
    /// For example, 3, biggerEqual, 3 gives true, while 3, bigger, 3 gives false.
    /// </summary>
    public static bool OperationProcess_int( int nValue0, CheckOperation operataion, int nValue1 )
    {
        switch( operataion )
        {
            // none passes whatever the two values are.
            case CheckOperation.none:
            {
                return true;
            }
            case CheckOperation.bigger:
            {
                if( nValue0 > nValue1 )
                {
                    return true;
                }
                return false;
            }
            case CheckOperation.equal:
            {
                if( nValue0 == nValue1 )
                {
                    return true;
                }
                return false;
            }
            case CheckOperation.smaller:
            {
                if( nValue0 < nValue1 )
                {
                    return true;
                }
                return false;
            }
            case CheckOperation.biggerEqual:
            {
                if( nValue0 >= nValue1 )
                {
                    return true;
                }
                return false;
            }
            case CheckOperation.smallerEqual:
            {
                if( nValue0 <= nValue1 )
                {
                    return true;
                }
                return false;
            }
            case CheckOperation.notEqual:
            {
                if( nValue0 != nValue1 )
                {
                    return true;
                }
                return false;
            }
            // Any value outside the listed cases fails the check.
            default:
            {
                return false;
            }
        }
    }
    /// <summary>
    /// Invokes the delegate and returns its result; a null delegate throws.
    /// </summary>
    public static bool OperationCustom( Func<bool> funcCustom )
    {
        return funcCustom();
    }


}

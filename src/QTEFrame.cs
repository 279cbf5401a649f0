/*
 * An interface frame type with no members of its own.
 */
using UnityEngine;

public class QTEFrame : IFrame
{
}

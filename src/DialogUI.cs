/*
 * A BaseObject with no behaviour beyond BaseObject's own.
 */
using UnityEngine;

public class DialogUI : BaseObject
{
}

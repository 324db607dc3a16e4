/*
 * Serializable wrapper around an int array so Unity can serialize it.
 */
using UnityEngine;

[System.Serializable]
public class ArrayIndexes  {

	public int[] indexes;
}

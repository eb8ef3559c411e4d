/*
 * Holds string keys shared across the program as static fields.
 */
using UnityEngine;

public class ConstDef {

	public static string BUNDLE_DIRTY_KEY = "Bundle_Dirty_Key";
	public static string HAS_DECOMPRESSION_ASSET = "HasDecompressionAsset";
}

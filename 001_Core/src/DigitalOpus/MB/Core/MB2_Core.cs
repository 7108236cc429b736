/*
 * Enumerations for mesh combining: output targets, renderer kind, lightmap UV2 handling, log
 * verbosity and texture packing choice. They hold only named values and no behavior.
 */
using UnityEngine;

namespace DigitalOpus.MB.Core{
	public enum MB2_OutputOptions
	{
		bakeIntoSceneObject,
		bakeMeshAssetsInPlace,
		bakeIntoPrefab
	}
		
	public enum MB_RenderType{
		meshRenderer,
		skinnedMeshRenderer
	}
	
	public enum MB2_LightmapOptions{
		preserve_current_lightmapping,
		ignore_UV2,
		copy_UV2_unchanged,
		generate_new_UV2_layout
	}

	public enum MB2_LogLevel{
		none,
		error,
		warn,
		info
	}
	
	public enum MB_OutputOptions
	{
		bakeIntoPrefab,
		bakeMeshsInPlace,
		bakeTextureAtlasesOnly,
		bakeIntoSceneObject
	}
	
	public enum MB2_PackingAlgorithmEnum{
		UnitysPackTextures,
		MeshBakerTexturePacker
	}
}

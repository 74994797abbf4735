/*
 * Builds a grid of hCount by vCount prefab instances under this transform. It rebuilds whenever
 * UpdateNow is ticked, in the editor as well as at runtime. ReCreat calls ReadyCreat, clears
 * existing children and then creates each cell. Each cell is placed and passed to IsCreated for
 * subclass setup.
 */
using UnityEngine;

[ExecuteInEditMode]
public class InstanceList : BaseObject {
	public GameObject prefab;
	[Header("Size")]
	public Vector2 size = new Vector2(1,1);
	[Header("Space")]
	public Vector2 space = new Vector2(0.1f, 0.1f);
	
	public int hCount = 1;
	public int vCount = 1;

	protected GameObject[,] instances;

	public bool UpdateNow;
	
	protected override void OnStart ()
	{
		base.OnStart ();
		ReCreat();
	}
	
	void Update(){
		if(UpdateNow){
			UpdateNow = false;
			ReCreat();
		}
	}
	
	void ReCreat(){
		if(prefab==null)return;
		ReadyCreat();
		EgoTool.CleanChildren(transform);
		instances = new GameObject[hCount,vCount];
		for (int i = 0; i < hCount; i++) {
			for (int j = 0; j < vCount; j++) {
				OnCreat(i,j);
			}
		}
	}
	
	void OnCreat(int i,int j){
		GameObject obj = EgoTool.Instance(prefab,transform);
		// i runs down and j runs right, with columns spaced by size.y + space.y and rows by size.x
		// + space.x; with size 1 and space 0.1, cell (2,3) sits at (3.3, −2.2) from this
		// transform.
		Vector2 pos = new Vector3(j * (size.y + space.y), -i * (size.x + space.x));
		pos.x += transform.position.x;
		pos.y += transform.position.y;
		obj.transform.position = pos;
		instances[i,j] = obj;
		IsCreated(obj,i,j);
	}
	
	protected virtual void ReadyCreat(){
		
	}
	
	protected virtual void IsCreated(GameObject obj,int i,int j){
		
	}
	
	public GameObject GetGameObject(int i,int j){
		// Indices outside the grid return null instead of throwing.
		if(i>hCount-1||i<0)return null;
		if(j>vCount-1||j<0)return null;
		return instances[i,j];
	}
	
}

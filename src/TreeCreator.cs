/*
 * Moves pooled scene objects onto the terrain's painted trees, with one pool for each tree
 * prototype index from 0 to 3. Start fills each pool array from the children of its root.
 * SetPosition then counts the trees of each prototype and puts the nth pooled object on the nth
 * tree of that type. FixedUpdate2 holds a distance-based variant: for a tree within maxDistance of
 * the car, it moves a pooled object that is farther than maxDistance onto that tree, unless an
 * object already stands there.
 */
using UnityEngine;

public class TreeCreator : MonoBehaviour {

	public GameObject	obj1root, obj2root, obj3root, obj4root;
	public GameObject[]	obj1Array, obj2Array, obj3Array, obj4Array;

	public Camera		cam;


	public GameObject car;

	public Terrain		ter;
	public GameObject	treePrefab1, treePrefab2, treePrefab3, treePrefab4;

	public GameObject fakeTreePrefab1;

	bool test = false;

	/// <summary>
	/// m1 to m4 first hold the tree count of each type for logging, then are reset and used as the
	/// next free index into each pool.
	/// </summary>
	int obj1Last = 0, obj2Last = 0, obj3Last = 0, obj4Last = 0;
	int m1 = 0, m2 = 0, m3 = 0, m4 = 0;

	int treeType;

	public float scale = 1;

	public float maxDistance = 100;

	void Start () {
		startPosition(obj1Array, obj1root);
		startPosition(obj2Array, obj2root);
		startPosition(obj3Array, obj3root);
		startPosition(obj4Array, obj4root);

		SetPosition();
	}

	/// <summary>
	/// Fills objects in child order. Children beyond the array length are skipped but still counted
	/// in i, and if there are fewer children, the remaining slots keep their old values.
	/// </summary>
	void startPosition(GameObject[] objects, GameObject root){
		int i = 0;
		foreach(Transform child in root.transform){
			if(i < objects.Length){
				objects[i] =  child.gameObject;
			}
			i++;
		}
		
		Debug.Log("test " + i);
	}

	void Update () {
	
	}

	/// <summary>
	/// Returns the first object farther than maxDistance from the car, or null when every object is
	/// near; index is not read.
	/// </summary>
	GameObject findFreeObject(int index, GameObject[] objects){
		int length = objects.Length;
		int i;
		GameObject current;
		float distance;
		
		for(i=0;i<length;i++){
			current = objects[i];
			distance = Vector3.Distance(car.transform.position, current.transform.position);
			if(distance > maxDistance){
				return current;
			}
		}

		return null;
	}

	/// <summary>
	/// Unity's approximate Vector3 == shows whether a pooled object already stands on this tree.
	/// </summary>
	bool checkFreePositon(Vector3 targetPosition, GameObject[] objects){

		int length = objects.Length;
		int i;
		GameObject current;
		
		for(i=0;i<length;i++){
			current = objects[i];
			if(current.transform.position == targetPosition){
				return false;
			}
		}
		
		return true;
	}

	void SetPosition(){

		foreach(TreeInstance temp in ter.terrainData.treeInstances){
			treeType = temp.prototypeIndex;
			if(treeType == 0){
				m1++;
			}else if(treeType == 1){
				m2++;
			}else if(treeType == 2){
				m3++;
			}else if(treeType == 3){
				m4++;
			}else{
				// Prototype indices outside 0 to 3 are only logged here and are skipped in the
				// placement pass.
				Debug.Log("tree error");
			}
		}

		Debug.Log("m1 " + m1 + " m2 " + m2 + " m3 " + m3 + " m4 " + m4);

		m1 = 0;
		m2 = 0;
		m3 = 0;
		m4 = 0;

		foreach(TreeInstance temp in ter.terrainData.treeInstances){
			treeType = temp.prototypeIndex;

			if(treeType == 0 ){
				// Terrain tree positions are normalised from 0 to 1, so scaling by
				// terrainData.size and adding the terrain origin gives world space; for example, x
				// 0.5 on a terrain 200 wide at origin 100 gives 200.
				Vector3 treePosition  = new Vector3((temp.position.x * ter.terrainData.size.x) + ter.transform.position.x, (temp.position.y * ter.terrainData.size.y) + ter.transform.position.y,(temp.position.z * ter.terrainData.size.z) + ter.transform.position.z);
				
				// Each pool needs at least as many objects as there are trees of its type, because
				// m1 indexes the array directly.
				GameObject inst = obj1Array[m1];
				inst.transform.position = treePosition;
				m1++;
			}else if(treeType == 1){
				Vector3 treePosition  = new Vector3((temp.position.x * ter.terrainData.size.x) + ter.transform.position.x, (temp.position.y * ter.terrainData.size.y) + ter.transform.position.y,(temp.position.z * ter.terrainData.size.z) + ter.transform.position.z);
				
				GameObject inst = obj2Array[m2];
				inst.transform.position = treePosition;
				m2++;
			}else if(treeType == 2){
				Vector3 treePosition  = new Vector3((temp.position.x * ter.terrainData.size.x) + ter.transform.position.x, (temp.position.y * ter.terrainData.size.y) + ter.transform.position.y,(temp.position.z * ter.terrainData.size.z) + ter.transform.position.z);
				
				GameObject inst = obj3Array[m3];
				inst.transform.position = treePosition;
				m3++;
			}else if(treeType == 3){
				Vector3 treePosition  = new Vector3((temp.position.x * ter.terrainData.size.x) + ter.transform.position.x, (temp.position.y * ter.terrainData.size.y) + ter.transform.position.y,(temp.position.z * ter.terrainData.size.z) + ter.transform.position.z);
				
				GameObject inst = obj4Array[m4];
				inst.transform.position = treePosition;
				m4++;
			}
		}

	}

	void FixedUpdate2(){
		
		foreach(TreeInstance temp2 in ter.terrainData.treeInstances){
			Vector3 treePosition  = new Vector3((temp2.position.x * ter.terrainData.size.x) + ter.transform.position.x, (temp2.position.y * ter.terrainData.size.y) + ter.transform.position.y,(temp2.position.z * ter.terrainData.size.z) + ter.transform.position.z);
			float distance = Vector3.Distance(car.transform.position, treePosition);
			
			// Only trees within maxDistance of the car are handled, and only this path sets the
			// scale to 1.5 times scale.
			if(distance < maxDistance){
				
				treeType = temp2.prototypeIndex;

				if(treeType == 0){


					if(checkFreePositon(treePosition,obj1Array)){
						GameObject inst = findFreeObject(0, obj1Array);
						if(inst){
							inst.transform.position = treePosition;
							inst.transform.localScale = new Vector3(scale * 1.5f,scale * 1.5f,scale * 1.5f);
						}
					}
					
				}else if(treeType == 1){
					if(checkFreePositon(treePosition,obj2Array)){
						GameObject inst = findFreeObject(0, obj2Array);
						if(inst){
							inst.transform.position = treePosition;
							inst.transform.localScale = new Vector3(scale * 1.5f,scale * 1.5f,scale * 1.5f);
						}
					}
				}else if(treeType == 2){
					if(checkFreePositon(treePosition,obj3Array)){
						GameObject inst = findFreeObject(0, obj3Array);
						if(inst){
							inst.transform.position = treePosition;
							inst.transform.localScale = new Vector3(scale * 1.5f,scale * 1.5f,scale * 1.5f);
						}
					}
				}else if(treeType == 3){
					if(checkFreePositon(treePosition,obj4Array)){
						GameObject inst = findFreeObject(0, obj4Array);
						if(inst){
							inst.transform.position = treePosition;
							inst.transform.localScale = new Vector3(scale * 1.5f,scale * 1.5f,scale * 1.5f);
						}
					}
				}
			}
		}
	}
}

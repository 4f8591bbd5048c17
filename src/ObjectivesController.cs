/*
 * Shows one level's objectives in the objectives scene. The level comes from the PlayerPrefs key
 * "Levelup" (0 to 4 select the Level1 to Level5 arrays) and the current objective from "Obj" (1 to
 * 5). Completion is read from keys of the form "L<level>Obj<n>", where a stored 1 colours
 * objective n green and anything else colours it red. Awake colours the objectives first. Start
 * then activates the level's root object, shows its objective objects except the current one, and
 * turns on its text meshes and cubes. SelectObjective and ShowObjective perform opposite
 * activations on the same objects.
 */
using UnityEngine;

public class ObjectivesController : MonoBehaviour {
	
	/// <summary>
	/// Indexed by Obj minus one, so each array that is read needs at least five elements; Obj 5
	/// reads index 4.
	/// </summary>
	public GameObject[] L1Objectives,L2Objectives,L3Objectives,L4Objectives,L5Objectives,L6Objectives;
	
	/// <summary>
	/// Start indexes this directly by Levelup, so it needs an element for every Levelup value that
	/// can be stored.
	/// </summary>
	public GameObject[] Levels;
	
	/// <summary>
	/// ShowObjective activates each LevelNObj array as a whole, and SelectObjective deactivates it
	/// as a whole.
	/// </summary>
	public GameObject[] Level1Obj,Level2Obj,Level3Obj,Level4Obj,Level5Obj,Level6Obj;
	/// <summary>
	/// Recoloured by ShowCompletedObjectives. Entry i-1 belongs to objective i, so five entries are
	/// read per level.
	/// </summary>
	public TextMesh[] Level1TextMesh,Level2TextMesh,Level3TextMesh,Level4TextMesh,Level5TextMesh;
	
	
	/// <summary>
	/// Applied to the LevelNMatrial renderers: Green for completed objectives, Red for the rest.
	/// </summary>
	public Texture Red,Green;
	
	/// <summary>
	/// Each object needs a renderer; entry i-1 gets the Green or Red texture for objective i.
	/// </summary>
	public GameObject[] Level1Matrial,Level2Matrial,Level3Matrial,Level4Matrial,Level5Matrial;

	/// <summary>
	/// Each LevelNMesh array and the matching LevelNcube array are always switched together by
	/// HideTextMeshCube and ShowTextMeshCube.
	/// </summary>
	public GameObject[] Level1Mesh,Level2Mesh,Level3Mesh,Level4Mesh,Level5Mesh;
	
	public GameObject[] Level1cube,Level2cube,Level3cube,Level4cube,Level5cube;

	/// <summary>
	/// Colouring runs here, before Start shows the level; ShowObjective repeats it after
	/// reactivating objects.
	/// </summary>
	void Awake () {
		ShowCompletedObjectives();
	}
	
	void Start () {
		// Levelup is read again for each use. With Levelup 2 this activates Levels[2], shows the
		// Level3Obj list minus the current objective, and turns on Level3Mesh and Level3cube.
		Levels[PlayerPrefs.GetInt("Levelup")].SetActive(true);
		ShowObjective(PlayerPrefs.GetInt("Levelup"));
		ShowTextMeshCube();
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Deactivates the meshes and cubes of the current level only. A Levelup outside 0 to 4 matches
	/// no branch and changes nothing.
	/// </summary>
	public void HideTextMeshCube()
	{
		// Levelup 0 picks the Level1 arrays, and each later branch shifts by one, up to Levelup 4
		// and Level5.
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			
			foreach(GameObject mesh in Level1Mesh)
			{
				mesh.SetActive (false);
			}
			foreach(GameObject cubes in Level1cube)
			{
				cubes.SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 1) {
			foreach(GameObject mesh in Level2Mesh)
			{
				mesh.SetActive (false);
			}
			foreach(GameObject cubes in Level2cube)
			{
				cubes.SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 2) {
			foreach(GameObject mesh in Level3Mesh)
			{
				mesh.SetActive (false);
			}
			foreach(GameObject cubes in Level3cube)
			{
				cubes.SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 3) {
			foreach(GameObject mesh in Level4Mesh)
			{
				mesh.SetActive (false);
			}
			foreach(GameObject cubes in Level4cube)
			{
				cubes.SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 4) {
			foreach(GameObject mesh in Level5Mesh)
			{
				mesh.SetActive (false);
			}
			foreach(GameObject cubes in Level5cube)
			{
				cubes.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Counterpart of HideTextMeshCube: activates the same two arrays for the current level.
	/// </summary>
	public void ShowTextMeshCube()
	{
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			
			foreach(GameObject mesh in Level1Mesh)
			{
				mesh.SetActive (true);
			}
			foreach(GameObject cubes in Level1cube)
			{
				cubes.SetActive (true);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 1) {
			foreach(GameObject mesh in Level2Mesh)
			{
				mesh.SetActive (true);
			}
			foreach(GameObject cubes in Level2cube)
			{
				cubes.SetActive (true);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 2) {
			foreach(GameObject mesh in Level3Mesh)
			{
				mesh.SetActive (true);
			}
			foreach(GameObject cubes in Level3cube)
			{
				cubes.SetActive (true);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 3) {
			foreach(GameObject mesh in Level4Mesh)
			{
				mesh.SetActive (true);
			}
			foreach(GameObject cubes in Level4cube)
			{
				cubes.SetActive (true);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 4) {
			foreach(GameObject mesh in Level5Mesh)
			{
				mesh.SetActive (true);
			}
			foreach(GameObject cubes in Level5cube)
			{
				cubes.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Deactivates every object in the current level's Obj array, then activates only the objective
	/// picked by the stored Obj. For example, Levelup 1 and Obj 3 turn on L2Objectives[2]. The
	/// choice comes from PlayerPrefs, not from the argument.
	/// </summary>
	public void SelectObjective(int index)
	{
			if (PlayerPrefs.GetInt ("Levelup") == 0) {
			
						foreach (GameObject obj in Level1Obj) {
							obj.SetActive (false);
						}						
						// An Obj outside 1 to 5, including 0 for a missing key, leaves every
						// objective hidden after the loop above.
						if (PlayerPrefs.GetInt ("Obj") == 1) {
								L1Objectives [0].SetActive (true);
						} else if (PlayerPrefs.GetInt ("Obj") == 2) {
								L1Objectives [1].SetActive (true);
						} else if (PlayerPrefs.GetInt ("Obj") == 3) {
								L1Objectives [2].SetActive (true);
						} else if (PlayerPrefs.GetInt ("Obj") == 4) {
								L1Objectives [3].SetActive (true);
						} else if (PlayerPrefs.GetInt ("Obj") == 5) {
								L1Objectives [4].SetActive (true);
						}
			} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
					// Same pattern as level 0, using Level2Obj and L2Objectives.
					foreach (GameObject obj in Level2Obj) {
							obj.SetActive(false);
					}					
					if (PlayerPrefs.GetInt ("Obj") == 1) {
								L2Objectives [0].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 2) {
								L2Objectives [1].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 3) {
								L2Objectives [2].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 4) {
								L2Objectives [3].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 5) {
								L2Objectives [4].SetActive (true);
					}
			} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
					foreach (GameObject obj in Level3Obj) {
							obj.SetActive(false);
					}
					if (PlayerPrefs.GetInt ("Obj") == 1) {
								L3Objectives [0].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 2) {
								L3Objectives [1].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 3) {
								L3Objectives [2].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 4) {
								L3Objectives [3].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 5) {
								L3Objectives [4].SetActive (true);
					}
			} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
					foreach (GameObject obj in Level4Obj) {
							obj.SetActive(false);
					}
					if (PlayerPrefs.GetInt ("Obj") == 1) {
								L4Objectives [0].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 2) {
								L4Objectives [1].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 3) {
								L4Objectives [2].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 4) {
								L4Objectives [3].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 5) {
								L4Objectives [4].SetActive (true);
					}
			} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
					foreach (GameObject obj in Level5Obj) {
							obj.SetActive(false);
					}
					
					if (PlayerPrefs.GetInt ("Obj") == 1) {
								L5Objectives [0].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 2) {
								L5Objectives [1].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 3) {
								L5Objectives [2].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 4) {
								L5Objectives [3].SetActive (true);
					} else if (PlayerPrefs.GetInt ("Obj") == 5) {
								L5Objectives [4].SetActive (true);
					}
			} 
	}
	/// <summary>
	/// Reverses SelectObjective. It activates the whole Obj array of the current level, recolours
	/// it, then deactivates the current objective's entry. For example, Levelup 0 and Obj 5 turn
	/// off L1Objectives[4].
	/// </summary>
	public void ShowObjective(int index)
	{
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			foreach(GameObject obj in Level1Obj)
			{
				obj.SetActive(true);
			}
			// Recolours on every show, so completion keys written since Awake are reflected.
			ShowCompletedObjectives();
			// With Obj outside 1 to 5, every object in the array stays active.
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				L1Objectives [0].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				L1Objectives [1].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				L1Objectives [2].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				L1Objectives [3].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				L1Objectives [4].SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 1) {
			foreach(GameObject obj in Level2Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				L2Objectives [0].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				L2Objectives [1].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				L2Objectives [2].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				L2Objectives [3].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				L2Objectives [4].SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 2) {
			foreach(GameObject obj in Level3Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				L3Objectives [0].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				L3Objectives [1].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				L3Objectives [2].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				L3Objectives [3].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				L3Objectives [4].SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 3) {
			foreach(GameObject obj in Level4Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				L4Objectives [0].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				L4Objectives [1].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				L4Objectives [2].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				L4Objectives [3].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				L4Objectives [4].SetActive (false);
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 4) {
			foreach(GameObject obj in Level5Obj)
			{
				obj.SetActive(true);
			}
			ShowCompletedObjectives();
			if (PlayerPrefs.GetInt ("Obj") == 1) {
				L5Objectives [0].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 2) {
				L5Objectives [1].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 3) {
				L5Objectives [2].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 4) {
				L5Objectives [3].SetActive (false);
			} else if (PlayerPrefs.GetInt ("Obj") == 5) {
				L5Objectives [4].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Sets the colour and texture of the current level's five objectives from their stored flags.
	/// Each call rewrites all five entries, so repeated calls give the same result while the keys
	/// are unchanged.
	/// </summary>
	public void ShowCompletedObjectives()
	{
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
			for(int i=1;i<=5;i++)
			{
				// Builds the key from the stored level and the loop counter; for example, Levelup
				// 2 and i 3 read "L2Obj3". Only a stored 1 counts as completed, and a missing key
				// reads 0.
				if(PlayerPrefs.GetInt("L"+PlayerPrefs.GetInt ("Levelup")+"Obj"+i)==1)
				{
					// i runs from 1 to 5 while the arrays start at 0, so objective i sits at index
					// i-1.
					Level1TextMesh[i-1].color=Color.green;
					Level1Matrial[i-1].renderer.material.mainTexture=Green;
				}
				else
				{
					Level1TextMesh[i-1].color=Color.red;
					Level1Matrial[i-1].renderer.material.mainTexture=Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 1) {
			for(int i=1;i<=5;i++)
			{
				if(PlayerPrefs.GetInt("L"+PlayerPrefs.GetInt ("Levelup")+"Obj"+i)==1)
				{
					Level2TextMesh[i-1].color=Color.green;
					Level2Matrial[i-1].renderer.material.mainTexture=Green;
				}
				else
				{
					Level2TextMesh[i-1].color=Color.red;
					Level2Matrial[i-1].renderer.material.mainTexture=Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 2) {
			for(int i=1;i<=5;i++)
			{
				if(PlayerPrefs.GetInt("L"+PlayerPrefs.GetInt ("Levelup")+"Obj"+i)==1)
				{
					Level3TextMesh[i-1].color=Color.green;
					Level3Matrial[i-1].renderer.material.mainTexture=Green;
				}
				else
				{
					Level3TextMesh[i-1].color=Color.red;
					Level3Matrial[i-1].renderer.material.mainTexture=Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 3) {
			for(int i=1;i<=5;i++)
			{
				if(PlayerPrefs.GetInt("L"+PlayerPrefs.GetInt ("Levelup")+"Obj"+i)==1)
				{
					Level4TextMesh[i-1].color=Color.green;
					Level4Matrial[i-1].renderer.material.mainTexture=Green;
				}
				else
				{
					Level4TextMesh[i-1].color=Color.red;
					Level4Matrial[i-1].renderer.material.mainTexture=Red;
				}
			}
		}
		else if (PlayerPrefs.GetInt ("Levelup") == 4) {
			for(int i=1;i<=5;i++)
			{
				if(PlayerPrefs.GetInt("L"+PlayerPrefs.GetInt ("Levelup")+"Obj"+i)==1)
				{
					Level5TextMesh[i-1].color=Color.green;
					Level5Matrial[i-1].renderer.material.mainTexture=Green;
				}
				else
				{
					Level5TextMesh[i-1].color=Color.red;
					Level5Matrial[i-1].renderer.material.mainTexture=Red;
				}
			}
		}
	}
}

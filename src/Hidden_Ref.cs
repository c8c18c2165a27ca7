/*
 * Watches one other object's ClickedObjects. When its objectStatus reaches 2, it plays a child
 * particle system and turns every material slot on this renderer to MaterialRef's gold material,
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Hidden_Ref : MonoBehaviour
{
    public GameObject hidden_object;
    ClickedObjects hidden_object_script;
    bool isFound;

    MeshRenderer objectMesh;
    ParticleSystem particle_effect;
    SkinnedMeshRenderer skinnedObjectMesh;
    /// <summary>
    /// Renderer.materials returns an array copy, so slots edited here only show up after the array
    /// is assigned back.
    /// </summary>
    Material[] mat_;
	MaterialRef mat_ref;

    void Awake()
    {
        if (GetComponent<MeshRenderer>()) {
            objectMesh = GetComponent<MeshRenderer>();
            mat_ = objectMesh.materials;
        }
        if (GetComponent<SkinnedMeshRenderer>()) {
            skinnedObjectMesh = GetComponent<SkinnedMeshRenderer>();
            mat_ = skinnedObjectMesh.materials;
        }
        particle_effect = GetComponentInChildren<ParticleSystem>();
		mat_ref = GetComponent<MaterialRef>();
    }

    // Start is called before the first frame update
    void Start()
    {
        hidden_object_script = hidden_object.GetComponent<ClickedObjects>();
    }

    // Update is called once per frame
    void Update()
    {
        // isFound limits the swap to one time, even though objectStatus stays at 2.
        if ((!isFound) && (hidden_object_script.objectStatus==2)) {
            particle_effect.Play();
			for (int i = 0; i<mat_.Length;i++) {
				mat_[i] = mat_ref.mat_gold;
			}
			if (GetComponent<MeshRenderer>()) {
				objectMesh.materials = mat_; 
			}
			if (GetComponent<SkinnedMeshRenderer>()) {
				skinnedObjectMesh.materials = mat_; 
			}
			isFound = true;
        }
    }
}

using UnityEngine;

/// <summary>
/// Clickable scene object. objectStatus sets what a click does: 0 counts as wrong, 1 counts as
/// right, 2 means already found.
/// </summary>
public class ClickedObjects : MonoBehaviour
{
    //References to scripts and other lements
    private GameObject gameEventsGO;
    private GameEvents gameEventsScript;

    public MeshRenderer objectMesh;
    public SkinnedMeshRenderer skinnedObjectMesh;
    private MeshCollider mCollider;
    public ParticleSystem particle_effect;
    private Transform thisTransform;
    private Vector3 rot;
    public Material[] mat_;
    public MaterialRef mat_ref;

    [Tooltip("0=Incorrect Object, 1=Correct Object,2=Found object")]
    public int objectStatus;

    /// <summary>
    /// Needs a GameObject named "GameEvents" that carries GameEvents, or this Find chain throws.
    /// </summary>
    public void Awake()
    {
        gameEventsGO = GameObject.Find("GameEvents");
        gameEventsScript = gameEventsGO.GetComponent<GameEvents>();
        thisTransform = GetComponent<Transform>();

        if (this.GetComponent<MeshRenderer>())
        {
            objectMesh = this.GetComponent<MeshRenderer>();
            mat_ = objectMesh.materials;
        }
        // If both renderers are present, the skinned renderer's materials replace the ones read
        // just above.
        if (GetComponent<SkinnedMeshRenderer>())
        {
            skinnedObjectMesh = GetComponent<SkinnedMeshRenderer>();
            mat_ = skinnedObjectMesh.materials;
        }

        mCollider = GetComponent<MeshCollider>();
        particle_effect = GetComponentInChildren<ParticleSystem>();
        mat_ref = GetComponent<MaterialRef>();
    }

    public void Start()
    {
        //----------------------------------------Bake and attach mesh------------------------------------------ 
        //in order to have a proper ccollision mesh for the clicking, 
        //a mesh must be baked to display poses in the SkinnedMeshRenderer, and then attach it to the meshCollider
        if (GetComponent<SkinnedMeshRenderer>())
        {
            // The collider keeps this one baked pose, so later animation does not move the click
            // area.
            Mesh skinnedMesh = new Mesh();
            skinnedObjectMesh.BakeMesh(skinnedMesh);
            mCollider.sharedMesh = null;
            mCollider.sharedMesh = skinnedMesh;
        }

    }

    //this is to know when the clickable object has been clicked
    public void OnMouseDown()

    {
        //Only get clicked if game is in main state
        if (gameEventsScript.gameStatus == 1)
        {
            // Clicks count only while gameStatus is 1.
            Debug.Log("Clicking: " + this.gameObject.name);
            if (objectStatus == 0)
            {
                gameEventsScript.ISINCORRECT();
                Debug.Log("INCORRECT!");
            }


            // This branch needs particle_effect, mat_ref and a Hidden_Ref on this object. It sets
            // both this object and its linked hidden object to 2, so later clicks on either one
            // only log.
            if (objectStatus == 1)
            {
                //-------------------First, change the material to a golden texture and trigger effects
                gameEventsScript.ISCORRECT();
                Debug.Log("CORRECT!");
                particle_effect.Play();

                //If the have material array, loop in it if material was changed, then apply new parameters
                for (int i = 0; i < mat_.Length; i++)
                {
                    // The materials array is a copy, so the gold material shows only after the
                    // array is assigned back to the renderer below.
                    mat_[i] = mat_ref.mat_gold;
                }
                if (this.GetComponent<MeshRenderer>())
                {
                    objectMesh.materials = mat_;

                }
                if (GetComponent<SkinnedMeshRenderer>())
                {
                    skinnedObjectMesh.materials = mat_;

                }

                Vector3 result = thisTransform.rotation.eulerAngles;
                // An x of 270 points the spawned particles' forward axis straight up and keeps
                // this object's yaw.
                result.x = 270F;

                //Instantiate particles on clickable object in the scene
                Instantiate(gameEventsScript.oneShotParticles, thisTransform.position, Quaternion.Euler(result));

                //----------------------------Now get a refence to the hidden object and make it clickable (change status)
                this.GetComponent<Hidden_Ref>().hidden_object.GetComponent<ClickedObjects>().objectStatus = 2;
                // Status changes to 2 inside this branch, so the else-if below does not also log
                // on the same click.
                objectStatus = 2;

            }
            else if (objectStatus == 2)
            {
                Debug.Log("Object already found, clic another object");
            }
        }
    }



}

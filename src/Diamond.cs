/*
 * Moves a pooled pickup along x each physics step while the shared flag is on, and recycles it
 * into the SpawnDiamond pool once it passes x = -5. A player touch spawns floating text on the
 * canvas, adds valueForDiamond to DiamondCount's static total, refreshes that display, recycles
 * the diamond and plays its sound.
 */
using UnityEngine;

public class Diamond : MonoBehaviour {
    private Transform myTransform;

    /// <summary>
    /// Static, so one switch starts or stops every diamond at once.
    /// </summary>
    public static bool movement = false;

    public GameObject textObject;

    public int valueForDiamond;

    CountText diamontText;

    public Transform canvasParentText;

    public AudioClip pickUpDiamond;
    [Header("Call Scripts")]
    public AudioController audioController;

    void Start() {
        myTransform = transform;
    }

    void FixedUpdate() {
        if (movement) {
            myTransform.position += new Vector3(GameProperties.Instancie.Speed * Time.fixedDeltaTime, 0f);
        }
    }

    void Update() {
        if (transform.position.x < -5.0f) {
            RestorePosition();
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.CompareTag("Player")) {
            CreateText("+1");
            DiamondCount.diamontValue += valueForDiamond;
            DiamondCount.Instancie.setDiamondUpdate();
            RestorePosition();
            audioController.playSFX(pickUpDiamond);
        }
    }

    void RestorePosition() {
        gameObject.SetActive(false);
        gameObject.transform.position = new Vector2(4f, 0f);
        SpawnDiamond.Instancie.diamondObject.Add(gameObject);
    }

    void CreateText(string text) {
        GameObject obj = Instantiate(textObject);
        diamontText = obj.GetComponent<CountText>();
        diamontText.CreateText(text, diamontText.GetComponent<UnityEngine.UI.Text>().color);
        // Passing false keeps the prefab's local layout relative to the canvas instead of its
        // world position.
        obj.transform.SetParent(canvasParentText.transform, false);
    }
}

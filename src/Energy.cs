/*
 * Moves a pooled energy pickup by the game speed while the shared flag is set, and recycles it
 * into the SpawnEnergy pool past x = -5. A player touch shows white floating text, adds
 * EnergyValue to EnergySlider's static energy, recycles the pickup and plays its sound.
 */
using UnityEngine;

public class Energy : MonoBehaviour {
    private Transform myTransform;

    public static bool movement = false;

    public GameObject CollectItemText;
    public float EnergyValue;

    CountText energyText;
    public Transform canvasParentText;

    public AudioClip pickUpEnergy;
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

    public void Update() {
        if (transform.position.x < -5.0f) {
            RestorePosition();
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.CompareTag("Player")) {
            CreateText("+100");
            EnergySlider.currentEnergyPlayer += EnergyValue;
            RestorePosition();
            audioController.playSFX(pickUpEnergy);
        }
    }

    void RestorePosition() {
        // Deactivating first also stops Update, so a pickup left of x = -5 is returned to the pool
        // once rather than every frame.
        gameObject.SetActive(false);
        gameObject.transform.position = new Vector2(4f, 0f);
        SpawnEnergy.Instancie.energyObject.Add(gameObject);
    }

    void CreateText(string text) {
        GameObject obj = Instantiate(CollectItemText);
        energyText = obj.GetComponent<CountText>();
        energyText.CreateText(text, Color.white);
        obj.transform.SetParent(canvasParentText.transform, false);
    }
}

/*
 * Moves a physics ball around a Unity level and tracks what happens to it there. FixedUpdate
 * pushes the cached Rigidbody with player input: keyboard axes on desktop, or the accelerometer on
 * Android. While one of four vent modes is on, a fixed directional force is applied instead.
 * Trigger callbacks collect pick-ups, respawn the ball, teleport it between paired pads and
 * restore pick-ups, and each of these adds to running totals in PlayerPrefs. When no active "Pick
 * Up" objects remain, end-of-level flags are written to PlayerPrefs for other code to read. Start
 * must run first, because it caches the Rigidbody, the pick-up list and the analytics event names
 * used by the other methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

namespace Game
{
    public class PlayerController : MonoBehaviour
    {



        /// <summary>
        /// Multiplier for input force in FixedUpdate: keyboard axes run from -1 to 1, so with speed
        /// 10 a full key press adds a force of 10 on that axis every physics step.
        /// </summary>
        public float speed;

        /// <summary>
        /// Read by ChekIfEndOfPack when the level is cleared: false raises the next-level flag,
        /// true raises the pack-select flag.
        /// </summary>
        public bool PackFin;


        public Rigidbody PlayerReset;
        /// <summary>
        /// Played once for each pick-up collected in OnTriggerEnter.
        /// </summary>
        public AudioSource DestroyPickUp;



        /// <summary>
        /// Filled once in Start. FindGameObjectsWithTag returns only active objects, and collected
        /// pick-ups are deactivated rather than destroyed, so this array still holds them and
        /// ResetBordNotTime can switch them back on.
        /// </summary>
        GameObject[] ResetPickUps;

        /// <summary>
        /// Cached in Start and shared by FixedUpdate and the trigger handlers.
        /// </summary>
        Rigidbody rb;




        /// <summary>
        /// Teleport guards, where 0 means armed and 1 means the ball was just dropped onto that
        /// pad. Moving from pad 1 to pad 2 sets TeleportCheck2 to 1, so the ball landing inside pad
        /// 2's trigger is not sent straight back. OnTriggerExit resets the guard to 0 once the ball
        /// leaves pad 2. Pads A and B work the same way.
        /// </summary>
        int TeleportCheck1;
        int TeleportCheck2;
        int TeleportCheckA;
        int TeleportCheckB;



        /// <summary>
        /// Movement mode flags. Player input applies only when ControllerActive is true and all
        /// four vent flags are false. Each vent On method sets its own flag and clears the other
        /// three.
        /// </summary>
        bool ControllerActive;
        bool FunalUpActive;
        bool FunalDownActive;
        bool FunalRightActive;
        bool FunalLeftActive;

        //Player
        int PlayerTexture;

        // texters
        public Shader shader;
        // in game balls
        public Texture Ball0;
        public Texture Ball1;
        public Texture Ball2;
        public Texture Ball3;
        public Texture Ball4;
        public Texture Ball5;
        public Texture Ball6;
        public Texture Ball7;
        public Texture Ball8;
        public Texture Ball9;
        public Texture Ball10;
        public Texture Ball11;
        public Texture Ball12;
        public Texture Ball13;
        public Texture Ball14;
        public Texture Ball15;
        public Color texture16Pink;
        public Color texture17Blue;
        public Color texture18Green;
        //coustom balls
        public Texture TenesBall;
        public Texture GolfBallIm;
        //Units of madnes
        public Color IsoColor;
        public Texture IsoIm;
        //Aball
        public Color AballColor;
        public Texture AballIm;

        public Texture BuckyballIm;
        public Texture SpikeBallIm;
        public Texture WoodenBallIm;
        public Texture SplitmettalBallIm;
        public Texture AtomBallIm;
        public Texture EyeBallIm;
        public Texture NoneIm;



        //Player-meshes
        // Defalt
        public Mesh Defalt;
        //Units of madnes
        public Mesh Iso;
        //A-ball
        public Mesh ABall;
        //Spike Ball
        public Mesh SpikeBall;
        //Wooden
        public Mesh WoodenBall;
        //Splitmetal Ball
        public Mesh SplitmettalBall;
        //Buckyballs
        public Mesh AtomBall;
        public Mesh Buckyball;
        public Mesh EyeBall;

        public Mesh None;






        /// <summary>
        /// Base tint set before the skin choice in SetPlayerTexture. It stays in effect for skins
        /// that only change the texture or mesh.
        /// </summary>
        public Color color;








        /// <summary>
        /// Built in Start from the active scene name. For example, scene "Level3" gives the events
        /// "Level3 start" and "Level3 complete".
        /// </summary>
        string SceneName;
        string StartAnalitics;
        string EndAnalitics;

        void Start()
        {
            // Applies the saved skin before anything else runs, so the ball shows the right look
            // from its first frame.
            SetPlayerTexture();
            Scene CurrentScene = SceneManager.GetActiveScene();
            SceneName = CurrentScene.name;
            StartAnalitics = SceneName + " start";
            EndAnalitics = SceneName + " complete";
            Analytics.CustomEvent(StartAnalitics);
            rb = GetComponent<Rigidbody>();


            // Runs only after EndAnalitics is set, because it may send that event. A level that
            // starts with no active pick-ups is flagged as complete at once.
            ActivateNextLevelMenu();



            // The additive load adds LevelBase's objects alongside the current scene and keeps the
            // current scene active. Unity completes the load on a later frame, so objects from
            // LevelBase are not yet present for the tag search below.
            SceneManager.LoadScene("LevelBase", LoadSceneMode.Additive);



            //finds all reset pick ups into an tag based array
            ResetPickUps = GameObject.FindGameObjectsWithTag("Pick Up");

            // The ball starts under player control with every vent off.
            ControllerActive = true;

            FunalUpActive = false;

            FunalDownActive = false;

            FunalRightActive = false;

            FunalLeftActive = false;

        }



        void FixedUpdate()
        {

            // Any active vent blocks player input, even if ControllerActive is true.
            if ((ControllerActive == true) && (FunalUpActive == false) && (FunalDownActive == false) && (FunalRightActive == false) && (FunalLeftActive == false))
            {
                // Only editor and desktop players read the input axes. Platforms that are neither
                // desktop nor Android get no input force.
                if (
                    Application.platform == RuntimePlatform.WindowsEditor ||
                    Application.platform == RuntimePlatform.OSXEditor ||
                    Application.platform == RuntimePlatform.OSXPlayer ||
                    Application.platform == RuntimePlatform.WindowsPlayer
                    )
                {
                    //for desltop only
                    float moveHorizontal = Input.GetAxis("Horizontal");
                    float moveVertical = Input.GetAxis("Vertical");

                    // The vertical component is zero, so input only rolls the ball and never lifts
                    // it.
                    Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);
                    //allows controlls for keyboard etc
                    rb.AddForce(movement * speed);
                }
                if (Application.platform == RuntimePlatform.Android)
                {

                    // Device tilt maps acceleration x to world x and acceleration y to world z.
                    // For example, a reading of (0.2, -0.5, z) with speed 10 gives a force of (2,
                    // 0, -5).
                    Vector3 movement = Input.acceleration;

                    rb.AddForce(movement.x * speed, 0, movement.y * speed);

                }

            }
            //vent contoll
            if (FunalUpActive == true)
            {
                // Vent forces are fixed values and are not scaled by speed. Down pushes with 25,
                // while the other three push with 20.
                rb.AddForce(0, 0, 20);

            }

            if (FunalDownActive == true)
            {
                rb.AddForce(0, 0, -25);

            }

            if (FunalRightActive == true)
            {
                rb.AddForce(20, 0, 0);

            }

            if (FunalLeftActive == true)
            {
                rb.AddForce(-20, 0, 0);

            }







        }






        void OnTriggerEnter(Collider other)
        {
            //If pick up it picks up and increases the amount of giems collected
            if (other.gameObject.CompareTag("Pick Up"))
            {


                // Deactivating the pick-up removes it from later tag searches, which is how the
                // remaining count drops. It can still be restored from ResetPickUps.
                other.gameObject.SetActive(false);
                // This must follow SetActive(false), or the pick-up just collected would still be
                // counted. Collecting the last one brings the count to 0 and ends the level.
                ActivateNextLevelMenu();
                //win sound effect
                DestroyPickUp.Play();
                // PlayerPrefs counters read with a default of 0, so the first increment stores 1.
                PlayerPrefs.SetInt("Total amount of pick ups picked up", PlayerPrefs.GetInt("Total amount of pick ups picked up", 0) + 1);

            }
            //resets board position
            if (other.gameObject.CompareTag("Reset"))
            {
                // Respawns the ball at the spawn point's x and z, at a fixed height of 0.7.
                rb.position = new Vector3(GameObject.FindGameObjectWithTag("Spawn Point").transform.position.x, 0.7f, GameObject.FindGameObjectWithTag("Spawn Point").transform.position.z);
                Rigidbody playerBody = GetComponent<Rigidbody>();

                // Clearing velocity stops the ball from carrying its old momentum away from the
                // spawn point.
                playerBody.velocity = Vector3.zero;
                PlayerPrefs.SetInt("Total amount of times being reset", PlayerPrefs.GetInt("Total amount of times being reset", 0) + 1);

            }
            if (other.gameObject.CompareTag("HardReset"))
            {
                // A hard reset restores every pick-up, but only while at least one is still
                // active. Once the level is cleared it does nothing, and it does not move the
                // ball. The counter rises only when pick-ups are actually restored.
                if (GameObject.FindGameObjectsWithTag("Pick Up").Length > 0)
                {
                    ResetBordNotTime();
                    PlayerPrefs.SetInt("Total amount of times being hard reset", PlayerPrefs.GetInt("Total amount of times being hard reset", 0) + 1);
                }


            }

            //_____________TelePads_________
            if (other.gameObject.CompareTag("Teleport Pad 1"))
            {
                // The guard is tested on the source pad and set on the destination pad. This
                // prevents the ball from bouncing between the two pads on arrival.
                if (TeleportCheck1 == 0)
                {
                    rb.position = new Vector3(GameObject.FindGameObjectWithTag("Teleport Pad 2").transform.position.x, 0.7f, GameObject.FindGameObjectWithTag("Teleport Pad 2").transform.position.z);

                    // Arms the destination pad's guard so its OnTriggerEnter ignores the ball
                    // until the ball exits that pad.
                    TeleportCheck2 = 1;
                    PlayerPrefs.SetInt("Total amount of times being teleported", PlayerPrefs.GetInt("Total amount of times being teleported", 0) + 1);
                }
            }
            if (other.gameObject.CompareTag("Teleport Pad 2"))
            {
                if (TeleportCheck2 == 0)
                {
                    rb.position = new Vector3(GameObject.FindGameObjectWithTag("Teleport Pad 1").transform.position.x, 0.7f, GameObject.FindGameObjectWithTag("Teleport Pad 1").transform.position.z);

                    TeleportCheck1 = 1;
                    PlayerPrefs.SetInt("Total amount of times being teleported", PlayerPrefs.GetInt("Total amount of times being teleported", 0) + 1);
                }
            }
            if (other.gameObject.CompareTag("Teleport Pad A"))
            {
                if (TeleportCheckA == 0)
                {
                    rb.position = new Vector3(GameObject.FindGameObjectWithTag("Teleport Pad B").transform.position.x, 0.7f, GameObject.FindGameObjectWithTag("Teleport Pad B").transform.position.z);

                    TeleportCheckB = 1;
                    PlayerPrefs.SetInt("Total amount of times being teleported", PlayerPrefs.GetInt("Total amount of times being teleported", 0) + 1);
                }
            }
            if (other.gameObject.CompareTag("Teleport Pad B"))
            {
                if (TeleportCheckB == 0)
                {
                    rb.position = new Vector3(GameObject.FindGameObjectWithTag("Teleport Pad A").transform.position.x, 0.7f, GameObject.FindGameObjectWithTag("Teleport Pad A").transform.position.z);

                    TeleportCheckA = 1;
                    PlayerPrefs.SetInt("Total amount of times being teleported", PlayerPrefs.GetInt("Total amount of times being teleported", 0) + 1);

                }
            }


            // Leaving the play area restores any uncollected pick-ups and then respawns the ball
            // with zero velocity. A cleared level keeps its pick-ups deactivated.
            if (other.gameObject.CompareTag("OutOfGame"))
            {
                //resets board position when hits out of game
                if (GameObject.FindGameObjectsWithTag("Pick Up").Length > 0)
                {
                    ResetBordNotTime();
                }
                rb.position = new Vector3(GameObject.FindGameObjectWithTag("Spawn Point").transform.position.x, 0.7f, GameObject.FindGameObjectWithTag("Spawn Point").transform.position.z);
                Rigidbody playerBody = GetComponent<Rigidbody>();

                playerBody.velocity = Vector3.zero;

                Scene CurrentScene = SceneManager.GetActiveScene();
                string OOGName = CurrentScene.name;
                // Logs an exception object without throwing it, so the scene name is recorded as
                // an error and play continues.
                Debug.LogException(new System.Exception("Ball Out Of Game In: " + OOGName));



            }



        }










        /// <summary>
        /// Leaving a pad re-arms its guard, so that pad can teleport the ball on the next entry.
        /// </summary>
        void OnTriggerExit(Collider other)
        {
            if (other.gameObject.CompareTag("Teleport Pad 1"))
            {
                TeleportCheck1 = 0;
            }
            if (other.gameObject.CompareTag("Teleport Pad 2"))
            {
                TeleportCheck2 = 0;
            }
            if (other.gameObject.CompareTag("Teleport Pad A"))
            {

                TeleportCheckA = 0;
            }
            if (other.gameObject.CompareTag("Teleport Pad B"))
            {

                TeleportCheckB = 0;
            }
        }








        /// <summary>
        /// Called from Start and after each collection. It counts the active "Pick Up" objects, and
        /// a count of 0 marks the level as finished.
        /// </summary>
        void ActivateNextLevelMenu()
        {
            if (GameObject.FindGameObjectsWithTag("Pick Up").Length <= 0)
            {
                // The flags are stored as floats with the value 1 and are not cleared here.
                // Whatever reads them decides when to reset them.
                PlayerPrefs.SetFloat("End Of Level", 1);
                ChekIfEndOfPack();
                Analytics.CustomEvent(EndAnalitics);
            }
        }
        void ChekIfEndOfPack()
        {
            // Exactly one of the two button flags is set, depending on PackFin.
            if (PackFin == false)
            {
                PlayerPrefs.SetFloat("Activat Next Level Button", 1);
            }
            if (PackFin == true)
            {
                PlayerPrefs.SetFloat("Activat Pack select Button", 1);
            }
        }
        /// <summary>
        /// Restores the board by reactivating every pick-up captured in Start. Pick-ups that were
        /// inactive or missing when Start ran are not covered.
        /// </summary>
        void ResetBordNotTime()
        {
            //added in dubuger log to test if it was succusfull
            Debug.Log("Resetting The Board");
            // Reactivating pick-ups that are already active has no effect, so the whole array can
            // be looped over without checks.
            foreach (GameObject ResetPickUp in ResetPickUps)
            {
                ResetPickUp.SetActive(true);
            }
        }








        //Functions to active vent controlls
        public void FunalUpOn()
        {

            // Switching directly from one vent to another clears the old flag first, so at most
            // one vent force applies at a time.
            FunalLeftActive = false;
            FunalUpActive = true;
            FunalDownActive = false;
            FunalRightActive = false;
            ControllerActive = false;




        }


        public void FunalDownOn()
        {

            FunalLeftActive = false;
            FunalUpActive = false;
            FunalDownActive = true;
            FunalRightActive = false;
            ControllerActive = false;




        }


        public void FunalLeftOn()
        {

            FunalLeftActive = true;
            FunalUpActive = false;
            FunalDownActive = false;
            FunalRightActive = false;
            ControllerActive = false;




        }


        public void FunalRightOn()
        {

            FunalLeftActive = false;
            FunalUpActive = false;
            FunalDownActive = false;
            FunalRightActive = true;
            ControllerActive = false;



        }






        //Funtions to turn vent controller off

        public void FunalUpOff()
        {

            // Stopping the ball ends the vent's momentum before control returns to the player.
            Rigidbody rb = GetComponent<Rigidbody>();

            rb.velocity = Vector3.zero;
            FunalUpActive = false;


            // Only this vent's flag is cleared. If another vent was turned on in between, input
            // stays blocked. For example, calling Up on, then Left on, then Up off leaves Left
            // true, so FixedUpdate still ignores input and pushes left.
            ControllerActive = true;
            Debug.Log("up Turning Controller On");

        }

        public void FunalDownOff()
        {

            Rigidbody rb = GetComponent<Rigidbody>();

            rb.velocity = Vector3.zero;
            FunalDownActive = false;


            ControllerActive = true;
            Debug.Log("Down Turning Controller On");


        }

        public void FunalLeftOff()
        {

            Rigidbody rb = GetComponent<Rigidbody>();

            rb.velocity = Vector3.zero;
            FunalLeftActive = false;


            ControllerActive = true;
            Debug.Log("Left Turning Controller On");


        }

        public void FunalRightOff()
        {

            Rigidbody rb = GetComponent<Rigidbody>();

            rb.velocity = Vector3.zero;
            FunalRightActive = false;


            ControllerActive = true;
            Debug.Log("Right Turning Controller On");


        }





        /// <summary>
        /// Looks up the saved skin index and gives the ball a fresh material built from the shader,
        /// then applies the colour, texture and mesh for that index.
        /// </summary>
        public void SetPlayerTexture()
        {
            // The saved index defaults to 0 when nothing has been stored yet.
            PlayerTexture = PlayerPrefs.GetInt("Player Pref Player", 0);

            Renderer rend = GetComponent<Renderer>();

            // Set the material of the renderer to that shader
            rend.material = new Material(shader);



            // These defaults are set before the index checks. An index outside 0–29 keeps the
            // tinted default mesh with no texture assigned.
            rend.material.color = color;
            this.GetComponent<MeshFilter>().mesh = Defalt;

            //Setting the Rendere for the Textures
            if (PlayerTexture == 0)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = Ball0;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }
            if (PlayerTexture == 1)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball1;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }

            if (PlayerTexture == 2)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = Ball2;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }

            if (PlayerTexture == 3)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball3;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }

            if (PlayerTexture == 4)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball4;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }

            if (PlayerTexture == 5)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = Ball5;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }

            if (PlayerTexture == 6)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball6;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }
            if (PlayerTexture == 7)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball7;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }
            if (PlayerTexture == 8)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = Ball8;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }

            if (PlayerTexture == 9)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball9;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }

            if (PlayerTexture == 10)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = Ball10;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }
            if (PlayerTexture == 11)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball11;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }
            if (PlayerTexture == 12)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball12;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }
            if (PlayerTexture == 13)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = Ball13;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }

            if (PlayerTexture == 14)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = Ball14;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }

            if (PlayerTexture == 15)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = Ball15;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }
            if (PlayerTexture == 16)
            {
                // Indexes 16 to 18 change only the colour. They keep the default mesh and assign
                // no texture.
                rend.material.color = texture16Pink;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }
            if (PlayerTexture == 17)
            {
                rend.material.color = texture17Blue;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }

            if (PlayerTexture == 18)
            {

                rend.material.color = texture18Green;
                this.GetComponent<MeshFilter>().mesh = Defalt;



            }

            if (PlayerTexture == 19)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = TenesBall;
                this.GetComponent<MeshFilter>().mesh = Defalt;

            }

            if (PlayerTexture == 20)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = GolfBallIm;
                this.GetComponent<MeshFilter>().mesh = Defalt;


            }
            if (PlayerTexture == 21)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.color = IsoColor;
                // Indexes 21 and 22 replace the colour, the texture and the mesh all at once.
                rend.material.mainTexture = IsoIm;
                this.GetComponent<MeshFilter>().mesh = Iso;

            }
            if (PlayerTexture == 22)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.color = AballColor;
                rend.material.mainTexture = AballIm;
                this.GetComponent<MeshFilter>().mesh = ABall;


            }
            if (PlayerTexture == 23)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = BuckyballIm;
                // Indexes 23 to 29 swap the mesh and texture but keep the base colour set earlier.
                this.GetComponent<MeshFilter>().mesh = Buckyball;


            }

            if (PlayerTexture == 24)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = SpikeBallIm;
                this.GetComponent<MeshFilter>().mesh = SpikeBall;

            }
            if (PlayerTexture == 25)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = WoodenBallIm;
                this.GetComponent<MeshFilter>().mesh = WoodenBall;


            }
            if (PlayerTexture == 26)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = SplitmettalBallIm;
                this.GetComponent<MeshFilter>().mesh = SplitmettalBall;


            }

            if (PlayerTexture == 27)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = AtomBallIm;
                this.GetComponent<MeshFilter>().mesh = AtomBall;

            }

            if (PlayerTexture == 28)
            {
                // Set the mainTexture value on the material to our texture

                rend.material.mainTexture = EyeBallIm;
                this.GetComponent<MeshFilter>().mesh = EyeBall;


            }
            if (PlayerTexture == 29)
            {
                // Set the mainTexture value on the material to our texture
                rend.material.mainTexture = NoneIm;
                // Index 29 is the last value checked. Any higher saved value falls back to the
                // defaults set before the index checks.
                this.GetComponent<MeshFilter>().mesh = None;

            }


        }


    }
}

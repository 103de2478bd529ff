/*
 * Completes a level when something enters its trigger. It stops the game and derives the next
 * level name from levelsController.CurLevelsName, then writes that name back. It also flags the
 * new level as unlocked in PlayerPrefs and adds 1000 to "MyScore". Names are built as "E", an
 * episode digit, "L" and a level number, up to 11 per episode.
 */
using UnityEngine;
using EVP;
using UnityEngine.SceneManagement;

namespace EVP
{
    public class Destination : MonoBehaviour
    {
        /// <summary>
        /// Set on the first trigger entry, so the level only completes once per object. A failed
        /// mission does not complete it.
        /// </summary>
        bool Reached;
        void Start()
        {
        }
        void Update()
        {
        }



        void OnTriggerEnter(Collider other)
        {
            if (!Reached && !GameManger.gameFailed)
            {
                GameManger.gameStop = true;
                string sceneName = levelsController.CurLevelsName;

                string number;
                // A 4-character name has a one-digit level ("E1L7" gives "7"). Longer names use
                // the last two characters ("E1L10" gives "10").
                if (sceneName.Length == 4)
                {

                    number = sceneName.Substring(sceneName.Length - 1);
                    print("Current Level in Under 9  " + number);
                }
                else
                {

                    number = sceneName.Substring(sceneName.Length - 2);
                    print("Current Level in Above 9 " + number);
                }

                int Level = int.Parse(number);

                



                print(sceneName.Length);
                print(sceneName[1].ToString());

                // The episode digit is the second character. Any value other than "1" is handled
                // as episode 2.
                if (sceneName[1].ToString() == "1")
                {
                    print(Level);
                    // For example, "E1L7" becomes "E1L8", while "E1L11" moves on to "E2L1".
                    if (Level < 11)
                    {
                        Level++;

                        print(Level);
                        levelsController.CurLevelsName = "E1L" + Level.ToString();

                    }
                    else
                    {
                        print(Level);
                        levelsController.CurLevelsName = "E2L1";

                    }
                }
                else
                {
                    if (Level < 11)
                    {
                        Level++;

                        print(Level);

                        levelsController.CurLevelsName = "E2L" + Level.ToString();

                    }
                    else
                    {
                        levelsController.CurLevelsName = "E1L1";

                    }
                }




                // This is the per-name flag that LockUnLock compares with a button's object name.
                PlayerPrefs.SetInt(levelsController.CurLevelsName, 1);
                PlayerPrefs.SetInt("MyScore", PlayerPrefs.GetInt("MyScore") + 1000);
                // This is only reached while Reached is false, so the toggle always sets it to
                // true.
                Reached = !Reached;




            }
        }
    }
}

/*
 * Shows LevelController's total enemy count, then after five seconds refreshes the killed-count
 * label each second unless Timer reports game over with the level incomplete.
 */
using UnityEngine;

public class EnemyCounter : MonoBehaviour {

    public UILabel totalLabel;
    public UILabel killedLabel;

	
	void Start () {

         totalLabel.text = GetComponent<LevelController>().totalEnemy.ToString();
         killedLabel.text = "0";
         InvokeRepeating("KillingStatus", 5f, 1f);
	}
	

	void Update () {

	}

    void KillingStatus()
    {
        
        if (!Timer.gameOver || LevelController.isLvlCompleted)
        {
            killedLabel.text = LevelController.totalKilled.ToString();
        }
    }

}

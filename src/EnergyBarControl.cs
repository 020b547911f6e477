/*
 * Acts as a singleton energy meter. While gameStarted is set, it drains energyLevel from 100 to 0
 * over mExhaustTime seconds and passes each frame's drained fraction to UIDisplayControl. When the
 * level runs out, it shows game over, ends input and stops draining. fillEnergy refills the meter
 * and can change the drain period.
 */
using UnityEngine;

public class EnergyBarControl : MonoBehaviour
{
    public bool gameStarted;
    private float mExhaustTime = 10f;
    public float energyLevel = 100f;

    public static EnergyBarControl Instance { get; protected set; }

    private void Start()
    {
        // A second instance only logs an error and still replaces Instance.
        if (Instance != null)
        {
            Debug.LogError("EnergyBarControl conflict");
        }
        Instance = this;
    }

    private void Update()
    {
        if (gameStarted)
        {
            if (energyLevel > 0f)
            {
                // For example, with mExhaustTime 10 and a 0.033 s frame, usedRatio is 0.0033, and
                // 0.33 energy is removed.
                float usedRatio = Time.deltaTime / mExhaustTime;
                energyLevel -= usedRatio * 100f;
                UIDisplayControl.Instance.updateEnergy(usedRatio);
            }
            else
            {
                gameOver();
            }
        }
    }

    public void fillEnergy(float newExhaustTime)
    {
        energyLevel = 100f;
        mExhaustTime = newExhaustTime;
        UIDisplayControl.Instance.resetFullEnergy();
    }

    public void gameOver()
    {
        UIDisplayControl.Instance.showGameOverUI();
        InputControl.Instance.endGame();
        gameStarted = false;
    }

    public void resetEnergy()
    {
        mExhaustTime = 10f;
        energyLevel = 100f;
    }
}

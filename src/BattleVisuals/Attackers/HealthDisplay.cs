/*
 * Draws an attacker's health bar. Start reads max health once, places divider marks every
 * power-of-ten unit and picks the fill color by that power. Update sets the fill to current over
 * max each frame and eases a shadow bar toward it.
 */
using BattleSimulation.Attackers;
using UnityEngine;
using UnityEngine.UI;

namespace BattleVisuals.Attackers
{
    public class HealthDisplay : MonoBehaviour
    {
        public Attacker attacker;
        public GameObject divider;
        public Transform dividerHolder;
        public Image health, shadow;
        public Color[] colors;
        public float shadowSpeed;
        int max;

        void Start()
        {
            max = attacker.stats.maxHealth;
            CalculateDivisions(out int divisionOrder, out float divisionCount);

            for (int i = 1; i < divisionCount; i++)
            {
                Instantiate(divider, dividerHolder).transform.localPosition = Vector3.right * i / divisionCount;
            }

            // The colors array needs an entry at every order reached.
            health.color = colors[divisionOrder];
        }

        void CalculateDivisions(out int divisionOrder, out float divisionCount)
        {
            int unit = 1;
            divisionOrder = 0;

            // Example: max 350 gives unit 100, order 2, count 3.5, so dividers sit at 1/3.5, 2/3.5
            // and 3/3.5.
            while(unit * 10 < max)
            {
                unit *= 10;
                divisionOrder++;
            }

            divisionCount = (float)max / unit;
        }

        void Update()
        {
            health.fillAmount = (float)attacker.health / max;
            shadow.fillAmount = Mathf.Lerp(shadow.fillAmount, health.fillAmount, shadowSpeed * Time.deltaTime);
        }
    }
}

// Stand-in for the Cover Shooter asset's CharacterHealth: only the health value that src/ sets.
using UnityEngine;

namespace CoverShooter
{
    public class CharacterHealth : MonoBehaviour
    {
        public float MaxHealth;
    }
}

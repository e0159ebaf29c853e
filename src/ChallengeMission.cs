using UnityEngine;

public partial class ChallengeMission : MonoBehaviour
{
}

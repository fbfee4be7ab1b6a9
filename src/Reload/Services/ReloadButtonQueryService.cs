/*
 * Finds objects tagged InterfaceElement, which ReloadSceneStateService polls for animation
 * components.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Reload.Services
{
  public class ReloadButtonQueryService
  {
    public static IEnumerable<GameObject> GetAll()
    {
      var result = GameObject.FindGameObjectsWithTag("InterfaceElement");

      return result;
    }

    public static IEnumerable<T> GetAll<T>() where T: class
    {
      // Keeps only the objects that carry a T. ToArray takes the snapshot when the method is
      // called rather than when the result is enumerated.
      var result = GameObject.FindGameObjectsWithTag("InterfaceElement")
        .Select(o => o.GetComponent<T>()).Where(o => o != null).ToArray();

      return result;
    }
  }
}

using UnityEngine;

/// <summary>
/// Left click grabs or drops a Rigidbody under the cursor, right click throws it, and a held object
/// follows the view ray each frame.
/// </summary>
public class GrabAndDrop : MonoBehaviour
{
    GameObject grabbedObject;
    float grabbedObjectSize;

    public LayerMask _mask;
    GameObject GetMouseHoverObject(float range)
    {
        // Get the camera ray that is going to be firing from the middle of the screen
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Create a variable where the raycast hit data will be stored
        RaycastHit hit;

        // See if something was hit
        if (Physics.Raycast(ray, out hit, range))
        {
            // OnPickup is called on anything the ray hits that has an IPickupable, even if it
            // cannot then be grabbed because it has no Rigidbody.
            if (hit.collider.gameObject.GetComponent<IPickupable>() != null)
            {
                hit.collider.gameObject.GetComponent<IPickupable>().OnPickup();
            }
            return hit.collider.gameObject;
        }
        // Return null if nothing was hit
        return null;
    }

    void TryGrabObject(GameObject grabObject)
    {
        // Make sure that something was found and the object has physics before we grab it
        if (grabObject == null || !CanGrab(grabObject))
            return;

        // Set the current object as grabbed
        grabbedObject = grabObject;
        // This value is set but not read anywhere in this class.
        grabbedObjectSize = 2;
    }

    bool CanGrab(GameObject candidate)
    {
        // Make sure that the object has a physics component
        return !(candidate.GetComponent<Rigidbody>() == null);
    }

    void DropObject()
    {
        // Make sure there is an object we are carrying
        if (grabbedObject == null)
            return;

        // Does the object have physics
        if (grabbedObject.GetComponent<Rigidbody>() != null)
        {
            // Reset velocity so that the object doesn't continue to fly for a while 
            grabbedObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }


        // OnDropped runs after the velocity is cleared, so a Rune that deactivates itself on a
        // slot starts with no velocity.
        if (grabbedObject.GetComponent<IPickupable>() != null)
        {
            grabbedObject.GetComponent<IPickupable>().OnDropped();
        }


        // "clear" the grabbed object variable, so we know that we are not carrying an object anymore
        grabbedObject = null;
    }

    /// <summary>
    /// Uses _mask to keep the held object from passing through geometry. It is placed in front of
    /// the hit by its x scale, and never behind the camera.
    /// </summary>
    Vector3 GrabPoint(float range)
    {
        // Get the camera ray
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Create a variable to store the ray hit data in
        RaycastHit hit;

        // Check if there is something between the camera and maximum grabbing distance
        if (Physics.Raycast(ray, out hit, range, _mask))
        {
            // Set the object just in front of the hit location
            return (ray.origin + ray.direction * Mathf.Max(0, (ray.origin - hit.point).magnitude - grabbedObject.transform.localScale.x));
        }
        else
        {
            // Set the object to max grab distance from the player
            return (ray.origin + ray.direction * range);
        }
    }
    void Update()
    {
        // If we click the left mouse button, we want to do something
        if (Input.GetMouseButtonDown(0))
        {
            // If we aren't currently carrying an object
            if (grabbedObject == null)
            {
                // Check if there is something nearby to grab
                TryGrabObject(GetMouseHoverObject(5));
            }
            else
            {
                // Drop it because we are already carrying it
                DropObject();
            }
        }
        // Throw the object forward
        else if (Input.GetMouseButtonDown(1) && grabbedObject != null)
        {
            // Store the current object so that we do not "lose" the object we're holding onto
            GameObject throwObject = grabbedObject;
            // Reset everything as if we dropped the object
            DropObject();

            // Save the direction we are going to be throwing the object in
            Vector3 throwForce = Camera.main.ScreenPointToRay(Input.mousePosition).direction;
            // Access the object's physics component and apply an impulse in that direction
            throwObject.GetComponent<Rigidbody>().AddForce(throwForce * 20, ForceMode.Impulse);
        }

        // Move the object to the calculated position if we are carrying one
        if (grabbedObject != null)
        {
            // The hold distance is 2, while grabbing reaches out to 5.
            grabbedObject.transform.position = GrabPoint(2);
        }
    }
}

/*
 * Routes slot commands by index. Each method looks up customers[_index] and forwards the call to
 * that object's CustomerScript. The index must lie within the array, and every element needs a
 * CustomerScript.
 */
using UnityEngine;

public class CustomersScript : MonoBehaviour {

	public GameObject[] customers;

	/// <summary>
	/// Clears each waiting customer's order, which stops its clock, then hides it.
	/// </summary>
	public void HideAll()
	{
		foreach(GameObject tCustomer in customers)
		{
			tCustomer.GetComponent<CustomerScript>().Flush();
			tCustomer.GetComponent<CustomerScript>().Hide();
		}
	}

	public void Hide(int _index)
	{
		GameObject tCustomer = customers[_index];
		tCustomer.GetComponent<CustomerScript>().Hide();
	}

	public void Flush(int _index)
	{
		GameObject tCustomer = customers[_index];
		tCustomer.GetComponent<CustomerScript>().Flush();
	}

	public void SetClient(int _index, int _character, Order _order)
	{
		// _index picks the slot and _character picks the sprite for it.
		GameObject tCustomer = customers[_index];
		tCustomer.GetComponent<CustomerScript>().SetCustomer(_character, _order);
	}

	public void RemoveClient(int _index)
	{
		GameObject tCustomer = customers[_index];
		tCustomer.GetComponent<CustomerScript>().Hide();
	}

	public void SetState(int _index, bool _state)
	{
		GameObject tCustomer = customers[_index];
		tCustomer.GetComponent<CustomerScript>().SetState(_state);
	}

	public bool IsAvailable(int _index)
	{
		GameObject tCustomers = customers[_index];
		// An inactive slot counts as free whatever its flag says. An active slot reports its own
		// isAvailable.
		if(tCustomers.activeSelf)
		{
			return tCustomers.GetComponent<CustomerScript>().isAvailable;
		}
		else
		{
			return true;
		}
	}
}

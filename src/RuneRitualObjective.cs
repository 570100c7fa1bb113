/*
 * Rune puzzle objective with one slot per letter of the solution word. Once every slot holds a
 * different letter, the letters are checked in order against the word, and the result goes to
 * _TrySolveCallback and the base objective. A rune displaced from an occupied slot, or removed as
 * a duplicate, gets false through its OnSolvingCallback.
 */
using UnityEngine;
using System.Collections.Generic;

public class RuneRitualObjective : ObjectiveBase
{
    public delegate void OnTrySolve(bool success);

	//The letters on the rune
	string Solution = "ritual";

	char[] _solutionChar;

	private RuneSlot[] _slots;
    
	private Rune[] _runes;

    public GameObject[] _runeSlots;

	public Material[] _runeMaterials;

    public OnTrySolve _TrySolveCallback;

	public class RuneSlot
	{
		public Rune _RUNE;
		public GameObject SlotObject;
		public GameObject _runeObjectInSlot;
		public Renderer _rend;
		public char currentChar;

		/// <summary>
		/// The slot's first child is the rune visual, hidden until a rune is placed.
		/// </summary>
		public RuneSlot(GameObject slotobject)
		{
			SlotObject = slotobject;
			_runeObjectInSlot = SlotObject.transform.GetChild(0).gameObject;
			_rend = _runeObjectInSlot.GetComponent<Renderer>();
			_runeObjectInSlot.SetActive(false);
		}

		public void PlaceRune(Rune _rune)
		{
			_RUNE = _rune;
			currentChar = _rune._char;
			_runeObjectInSlot.SetActive(true);
		}

		public void DetatchRune()
		{
			_RUNE = null;
			_runeObjectInSlot.SetActive(false);
			Debug.Log("Setting false");
		}
	}
    
    public override void InitiateObjective(OnObjectiveStateChange _OnObjectiveStateChangeCallback)
    {
        base.InitiateObjective(_OnObjectiveStateChangeCallback);
    }

    public override void CompleteObjective()
    {
        base.CompleteObjective();
    }
	void Start()
	{
        // For "ritual" this builds six slots, so _runeSlots needs at least six entries in word
        // order.
        _solutionChar = Solution.ToCharArray();

		_slots = new RuneSlot[_solutionChar.Length];

		for(int x = 0;x< _slots.Length;x++)
		{
			_slots[x] = new RuneSlot(_runeSlots[x]);
		}
	}

	public void PlaceRune(Rune Rune, Material mat,GameObject slot)
	{
		for(int x = 0;x< _slots.Length;x++)
		{
			// Matched by object reference. If no slot matches, nothing is placed, but the
			// duplicate check still runs.
			if(_slots[x].SlotObject == slot)
			{
				if(_slots[x]._RUNE != null)
				{
					_slots[x]._RUNE.OnSolvingCallback(false);
				}
				Debug.Log("Found the slot in slot array");
				_slots[x].PlaceRune(Rune);
				_slots[x]._rend.material = mat;
			}
		}
		CheckForDuplicates();
	}

	public void CheckForDuplicates()
	{
		List<char> runes = new List<char>();
		for (int x = 0; x < _slots.Length; x++)
		{
			if (_slots[x]._RUNE != null)
			{
				// Scanning in order, the later slot loses: if slots 0 and 3 both hold 'r', slot 3
				// is freed.
				if (runes.Contains(_slots[x].currentChar))
				{
					_slots[x]._RUNE.OnSolvingCallback(false);
					_slots[x].DetatchRune();
				}
				else
				{
					runes.Add(_slots[x].currentChar);
				}
			}
		}
		// Only distinct occupied slots are counted, so the count reaches the word length only when
		// every slot is filled without repeats.
		if(runes.Count == _solutionChar.Length)
		{
			TrySolveObjective();
		}
	}

	public override void TrySolveObjective()
	{
		bool success = true;
		for(int x = 0; x < _solutionChar.Length;x++)
		{
			// Compared case-insensitively, position by position.
			if(char.ToLower(_solutionChar[x]) != char.ToLower(_slots[x].currentChar))
			{
				success = false;
				break;
			}
		}
        if(_TrySolveCallback != null)
        {
            _TrySolveCallback(success);
        }
        Debug.Log("Trying to solve: " + success);
        base.TrySolveObjective(success);
	}

	public override void ResetObjective()
	{
		for (int x = 0; x < _slots.Length; x++)
		{
			_slots[x]._RUNE.OnSolvingCallback(false);
			Debug.Log("Detaching rune " + _slots[x].currentChar);
			_slots[x].DetatchRune();
		}
		base.ResetObjective();
	}

}

/*
 * Holds the grid's row objects and a fixed list of choices. Data is a plain bag of recipe fields
 * that raises no change notification. OptionList builds five ComboData entries whose State texts
 * are the same literals that IsItemValidConverter compares.
 */
using System.Collections.Generic;

namespace SelectedItemChangedOnComboColumn
{
	public class Data
	{
		private int _recipeKey;
		private string _mandatoryCriteriaList;
		private int _recipeVersion;
		private bool _previousRecipeState;
		/// <summary>
		/// Kept as plain text; the rows MainWindow builds set it to State texts that also appear in
		/// OptionList.
		/// </summary>
		private string _currentRecipeState;
		private bool _isPreserved;

		public int RecipeKey
		{
			get { return _recipeKey; }
			set { _recipeKey = value; }
		}

		public string MandatoryCriteriaList
		{
			get { return _mandatoryCriteriaList; }
			set { _mandatoryCriteriaList = value; }
		}

		public int RecipeVersion
		{
			get { return _recipeVersion; }
			set { _recipeVersion = value; }
		}

		public bool PreviousRecipeState
		{
			get { return _previousRecipeState; }
			set { _previousRecipeState = value; }
		}

		public string CurrentRecipeState
		{
			get { return _currentRecipeState; }
			set { _currentRecipeState = value; }
		}

		public bool IsPreserved
		{
			get { return _isPreserved; }
			set { _isPreserved = value; }
		}
	}

	public class OptionList : List<ComboData>
	{
		/// <summary>
		/// The Add calls set the list's order, and these texts must stay equal to those
		/// IsItemValidConverter checks, or its refusal rules stop matching.
		/// </summary>
		public OptionList()
		{
			Add(new ComboData { State = "State 1" });
			Add(new ComboData { State = "State 2" });
			Add(new ComboData { State = "State 3" });
			Add(new ComboData { State = "State 4" });
			Add(new ComboData { State = "State 5" });
		}
	}

	public class ComboData
	{
		private string state;

		public string State
		{
			get { return state; }
			set { state = value; }
		}

	}

}

using System.Collections.Generic;

namespace FuzzyDupes
{
	/// <summary>
	/// Compare options of one column of the project.
	/// </summary>
	internal class FieldOptions
	{
		public string Fieldname = "";
		public bool Cluster = false;
		public bool DSearch = false;
		public bool CompareNull = false;
		// 0 low, 1 normal, 2 high, 3 identical, 4 not identical
		public double Weight = 1;
		public bool NormalizeStandard = false;
		// Format IDs from Normalize.xml, "" = none
		public string NormalizeRule1 = "";
		public string NormalizeRule2 = "";
		public string NormalizeRule3 = "";

		public FieldOptions Clone()
		{
			return (FieldOptions)this.MemberwiseClone();
		}
	}

	/// <summary>
	/// The field options of a project (clsProject.CollFields). Each field name is held once.
	/// </summary>
	internal class FieldOptionsCollection
	{
		private List<FieldOptions> Items = new List<FieldOptions>();

		public int Count
		{
			get { return Items.Count; }
		}

		public FieldOptions this[int Index]
		{
			get { return Items[Index]; }
		}

		/// <summary>
		/// Returns null when the field has no options.
		/// </summary>
		public FieldOptions GetItem(string Fieldname)
		{
			return Items.Find(delegate(FieldOptions Opt) { return Opt.Fieldname == Fieldname; });
		}

		/// <summary>
		/// A second Add of the same field replaces its options, because the wizard adds the presets
		/// of a source again each time that source is opened.
		/// </summary>
		public void Add(FieldOptions Opt)
		{
			int i = Items.FindIndex(delegate(FieldOptions O) { return O.Fieldname == Opt.Fieldname; });
			if (i >= 0)
				Items[i] = Opt;
			else
				Items.Add(Opt);
		}

		public void Add(string FieldName, bool Cluster, bool DSearch, double Weight, bool CompareNull, bool NormalizeStandard, string Rule1, string Rule2, string Rule3)
		{
			FieldOptions Opt = new FieldOptions();
			Opt.Fieldname = FieldName;
			Opt.Cluster = Cluster;
			Opt.DSearch = DSearch;
			Opt.Weight = Weight;
			Opt.CompareNull = CompareNull;
			Opt.NormalizeStandard = NormalizeStandard;
			Opt.NormalizeRule1 = Rule1;
			Opt.NormalizeRule2 = Rule2;
			Opt.NormalizeRule3 = Rule3;
			Add(Opt);
		}
	}
}

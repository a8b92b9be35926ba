// Stand-in for Stan's Assets' Google Doc Connector: reads the sheets that ship as CSV files in the
// output's Resources folder, one file per sheet named "<sheet name>.<sheet id>.csv", so a sheet is
// found by its name or by its id (the workbook name is not needed: names and ids are unique).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

public enum GDRanageDirection { Collumn, Row }

public class GDCell {
	public int Col, Row;
	public GDCell(string address) {
		int i = 0;
		while (i < address.Length && char.IsLetter(address[i])) Col = Col * 26 + char.ToUpperInvariant(address[i++]) - 'A' + 1;
		Col--;
		Row = int.Parse(address.Substring(i)) - 1;
	}
}

public class GDCellRange {
	public GDCell Start;
	public GDRanageDirection Direction;
	public GDCellRange(string start) : this(start, GDRanageDirection.Row) {}
	public GDCellRange(string start, GDRanageDirection direction) { Start = new GDCell(start); Direction = direction; }
}

public class GDCellDictionaryRange {
	public GDCellRange Keys;
	public int ColShift, RowShift;
	public GDCellDictionaryRange(GDCellRange keys, int colShift, int rowShift) { Keys = keys; ColShift = colShift; RowShift = rowShift; }
}

public static class GoogleDocAPI {

	public static List<T> GetList<T>(string doc, GDCellRange range, string sheet) { return Walk<T>(Load(sheet, null), range); }
	public static List<T> GetList<T>(string doc, GDCellRange range, int sheet) { return Walk<T>(Load(null, sheet.ToString()), range); }

	public static T GetValue<T>(string doc, GDCell cell, string sheet) { return Convert<T>(Cell(Load(sheet, null), cell.Col, cell.Row)); }
	public static T GetValue<T>(string doc, GDCell cell, int sheet) { return Convert<T>(Cell(Load(null, sheet.ToString()), cell.Col, cell.Row)); }

	public static Dictionary<K, V> GetDictionary<K, V>(string doc, GDCellDictionaryRange range, int sheet) {
		List<string[]> rows = Load(null, sheet.ToString());
		Dictionary<K, V> result = new Dictionary<K, V>();
		int col = range.Keys.Start.Col, row = range.Keys.Start.Row;
		foreach (string key in Walk<string>(rows, range.Keys)) {
			result[Convert<K>(key)] = Convert<V>(Cell(rows, col + range.ColShift, row + range.RowShift));
			if (range.Keys.Direction == GDRanageDirection.Collumn) row++; else col++;
		}
		return result;
	}

	static List<T> Walk<T>(List<string[]> rows, GDCellRange range) {
		List<T> result = new List<T>();
		int col = range.Start.Col, row = range.Start.Row;
		for (string v = Cell(rows, col, row); v != ""; v = Cell(rows, col, row)) {
			result.Add(Convert<T>(v));
			if (range.Direction == GDRanageDirection.Collumn) row++; else col++;
		}
		return result;
	}

	static string Cell(List<string[]> rows, int col, int row) {
		if (row < 0 || row >= rows.Count || col < 0 || col >= rows[row].Length) return "";
		return rows[row][col];
	}

	static T Convert<T>(string value) {
		if (value == "" && typeof(T) != typeof(string)) return default(T);
		return (T)System.Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	// Finds the sheet's file by name or by id; a sheet that isn't shipped reads as empty.
	static List<string[]> Load(string name, string id) {
		List<string[]> rows = new List<string[]>();
		string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
		if (!Directory.Exists(dir)) return rows;
		foreach (string file in Directory.GetFiles(dir, "*.csv")) {
			string stem = Path.GetFileNameWithoutExtension(file);
			int dot = stem.LastIndexOf('.');
			if (dot < 0 || (name != null ? stem.Substring(0, dot) != name : stem.Substring(dot + 1) != id)) continue;
			return Parse(File.ReadAllText(file));
		}
		return rows;
	}

	// CSV: comma-separated cells, a quoted cell may hold commas, line breaks and doubled quotes.
	static List<string[]> Parse(string text) {
		List<string[]> rows = new List<string[]>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++) {
			char c = text[i];
			if (quoted) {
				if (c != '"') cell.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { row.Add(cell.ToString()); cell.Length = 0; }
			else if (c == '\n') { row.Add(cell.ToString()); cell.Length = 0; rows.Add(row.ToArray()); row.Clear(); }
			else if (c != '\r') cell.Append(c);
		}
		if (cell.Length > 0 || row.Count > 0) { row.Add(cell.ToString()); rows.Add(row.ToArray()); }
		return rows;
	}
}

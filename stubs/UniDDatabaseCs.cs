// Stand-in for the UniDDatabase table store: a table is a text asset, one row a line (row 0 first),
// cells separated by ','. Reads prefer the saved copy persistentDataPath/<name>.txt; a Set writes
// the whole table there, so the shipped tables are the starting state and progress lasts between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class UniDDatabaseCs
{
	public static string GetStringWhereColumnRowEquals(TextAsset table, int column, int row) { return Cell(table, column, row); }
	public static int GetIntWhereColumnRowEquals(TextAsset table, int column, int row)
	{ return int.Parse(Cell(table, column, row), NumberStyles.Integer, CultureInfo.InvariantCulture); }
	public static float GetFloatWhereColumnRowEquals(TextAsset table, int column, int row)
	{ return float.Parse(Cell(table, column, row), NumberStyles.Float, CultureInfo.InvariantCulture); }

	public static void SetStringWhereColumnRowEquals(TextAsset table, int column, int row, string value) { Write(table, column, row, value); }
	public static void SetIntWhereColumnRowEquals(TextAsset table, int column, int row, int value)
	{ Write(table, column, row, value.ToString(CultureInfo.InvariantCulture)); }
	public static void SetFloatWhereColumnRowEquals(TextAsset table, int column, int row, float value)
	{ Write(table, column, row, value.ToString(CultureInfo.InvariantCulture)); }

	static string SavedPath(TextAsset table) { return Path.Combine(Application.persistentDataPath, table.name + ".txt"); }

	static List<List<string>> Rows(TextAsset table)
	{
		string path = SavedPath(table);
		string text = File.Exists(path) ? File.ReadAllText(path) : table.text ?? "";
		List<List<string>> rows = new List<List<string>>();
		foreach (string line in text.Split('\n')) rows.Add(new List<string>(line.TrimEnd('\r').Split(',')));
		return rows;
	}

	static string Cell(TextAsset table, int column, int row)
	{
		List<List<string>> rows = Rows(table);
		if (row < 0 || row >= rows.Count || column < 0 || column >= rows[row].Count)
			throw new IndexOutOfRangeException("table " + table.name + " has no cell at column " + column + ", row " + row);
		return rows[row][column];
	}

	static void Write(TextAsset table, int column, int row, string value)
	{
		List<List<string>> rows = Rows(table);
		while (rows.Count <= row) rows.Add(new List<string> { "" });
		while (rows[row].Count <= column) rows[row].Add("");
		rows[row][column] = value;
		List<string> lines = new List<string>();
		foreach (List<string> cells in rows) lines.Add(string.Join(",", cells));
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(SavedPath(table), string.Join("\n", lines));
	}
}

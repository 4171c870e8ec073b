// Does the engine's part at start: loads the Interact asset's rows, creates the database asset,
// fills its serialized field, then runs the look-ups for the ids given after the file.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Undying;
using UnityEngine;

Interact interact = ScriptableObject.CreateInstance<Interact>();
interact.dataArray = JsonSerializer.Deserialize<InteractData[]>(File.ReadAllText(args[0]), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

InteractDatabase database = ScriptableObject.CreateInstance<InteractDatabase>();
typeof(InteractDatabase).GetField("interact", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(database, interact);
database.InitDatabase();

Console.WriteLine($"{database.GetAllData().Length} rows");
foreach (string id in args[1..])
{
    InteractData data = database.GetData(id);
    string row = data == null
        ? "not found"
        : $"category {data.INTERACTCATEGORY}, type {data.Interacttype}, target {data.Interacttarget}, key {data.Loclizationkey}, AP {data.Ap}";
    Console.WriteLine($"'{id}': {row}, contained: {database.CheckContainData(id)}");
}

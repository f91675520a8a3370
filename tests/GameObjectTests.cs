/*
 * xUnit tests of GameObject ownership and saving. A bare GameObject subclass is given owners and
 * then searched for by name. Unregistering a child is checked for its two refusals. A queue of
 * save data is written by FileWriter and read back with BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NoJava2Lib;
using NoJava2Lib.FileAccess;
using Xunit;

namespace NoJava2Lib.Tests
{
  public class GameObjectTests
  {
    class Thing : GameObject
    {
      public Thing(string name) : base(name) { }
    }

    [Fact]
    public void Owner_moves_a_child_from_one_owner_to_another() {
      Thing first = new Thing("first"), second = new Thing("second");
      Thing moved = new Thing("moved"), stays = new Thing("stays");
      moved.Owner = first;
      stays.Owner = first;

      // Setting Owner again must take the child out of the old owner and add it to the new one,
      // while its sibling stays under first.
      moved.Owner = second;

      Assert.Null(first.SearchObject("moved"));
      Assert.Same(stays, first.SearchObject("stays"));
      Assert.Same(moved, second.SearchObject("moved"));
    }

    [Fact]
    public void DisregisterChild_refuses_an_owner_without_children_and_a_stranger() {
      Thing owner = new Thing("owner");
      // An owner that has never had a child throws this first message, whatever object is passed
      // in.
      Exception e = Assert.Throws<Exception>(() => owner.DisregisterChild(new Thing("a")));
      Assert.Equal("あら、子供がいる歳に見えて？", e.Message);

      new Thing("child").Owner = owner;
      // Once the owner has a child, an object it does not own throws the second message instead.
      e = Assert.Throws<Exception>(() => owner.DisregisterChild(new Thing("stranger")));
      Assert.Equal("あなたなんてうちの子じゃありません", e.Message);
    }

    [Fact]
    public void Save_data_written_reads_back_as_the_queue_written() {
      Queue<GameObject.SaveData> saveDatas = new Queue<GameObject.SaveData>();
      saveDatas.Enqueue(new GameObject.SaveData());
      saveDatas.Enqueue(new GameObject.SaveData());
      string path = Path.GetTempFileName();

      new FileWriter().WriteGameObjectSaveData(saveDatas, path);

      using (FileStream stream = File.OpenRead(path)) {
        // The file must hold the queue itself, so the two entries written give a Count of 2.
        Queue<GameObject.SaveData> read = (Queue<GameObject.SaveData>)new BinaryFormatter().Deserialize(stream);
        Assert.Equal(2, read.Count);
      }
    }
  }
}

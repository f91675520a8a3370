/*
 * MakeGameObject returns without doing anything for the one type code its private enum defines,
 * and throws for any other code.
 */
using System;

namespace NoJava2Lib
{
  static class GameObjectMaker
  {
    enum GameObjectType
    {
      GameObjectMaker,
    }
    static IGameObjectMaker[] makers;
    private static void MakeGameObject(int type, string name, object[] parameters) {
      switch (type) {
        case (int)GameObjectType.GameObjectMaker:
          return;
        default:
          throw new Exception("未知のタイプのGameObject");
      }
    }
  }
}

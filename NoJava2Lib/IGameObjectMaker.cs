namespace NoJava2Lib
{
  /// <summary>
  /// GameObjectを作る者。
  /// </summary>
  interface IGameObjectMaker
  {
  }
}

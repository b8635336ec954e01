/*
 * Keeps one persistent GameData record of scores and rank, stored as a binary file under
 * Application.persistentDataPath. On the first Awake the component becomes the shared Instance,
 * survives scene loads and runs InitGameData. InitGameData loads the file or, if loading leaves no
 * data, writes defaults and reloads them. Save and Load must agree on field order: three Int32
 * values, current high score, max high score, then rank. Callers such as GamePlayerController
 * change _gameData directly and then call Save.
 */
using System.IO;
using System;
// ReSharper disable CheckNamespace
using UnityEngine;

namespace Assets.Scripts
{
    public class GameDataManager : MonoBehaviour
    {
        public static GameDataManager Instance;
        // ReSharper disable once InconsistentNaming
        public GameData _gameData;

        // ReSharper disable once IdentifierTypo
        private const string ServerIp = "127.0.0.1";
        private const string Resource = "/GameData.dat";

        private void Awake()
        {
            // A later copy returns here, so Instance and the loaded data stay those of the first
            // one.
            if (Instance != null) return;

            Instance = this;
            DontDestroyOnLoad(gameObject);

            InitGameData();
        }

        public void InitGameData()
        {
            Load();
            // Null here means Load failed, for example because the file does not exist yet.
            if (_gameData == null)
            {
                _gameData = new GameData();
                _gameData._SetCurrentHighScore(0);
                _gameData._SetMaxHighScore(9);
                _gameData._SetRank(0);

                Save();
                Load();
            }
            else
            {
                // Rewriting data that was just loaded leaves the file content the same.
                Save();
            }
        }

        public void Save()
        {
            FileStream file = null;
            try
            {
                // OpenOrCreate does not truncate; the three values overwrite the first twelve
                // bytes, which matches the fixed length Load reads.
                file = File.Open(Application.persistentDataPath + Resource, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                if (_gameData != null)
                {
                    var writer = new BinaryWriter(file);
                    writer.Write(_gameData._GetCurrentHighScore());
                    writer.Write(_gameData._GetMaxHighScore());
                    writer.Write(_gameData._GetRank());
                    writer.Flush();
                }
            }
            catch (Exception e)
            {
                // Errors are only logged; callers get no signal that the save failed.
                Debug.Log(e.Message);
            }
            finally
            {
                if (file != null) file.Close();
            }
        }

        public void Load()
        {
            FileStream file = null;
            try
            {
                // FileMode.Open throws when the file is missing, and the catch below then leaves
                // _gameData unchanged.
                file = File.Open(Application.persistentDataPath + Resource, FileMode.Open, FileAccess.Read);
                if (file != null)
                {
                    var reader = new BinaryReader(file);
                    var data = new GameData();
                    data._SetCurrentHighScore(reader.ReadInt32());
                    data._SetMaxHighScore(reader.ReadInt32());
                    data._SetRank(reader.ReadInt32());
                    // _gameData is replaced only after all three reads succeed, so a short file
                    // cannot leave a half-filled record.
                    _gameData = data;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
            finally
            {
                if (file != null) file.Close();
            }
        }

        public GameData GetData()
        {
            return new GameData();
        }

        public void PostData()
        {
            if (_gameData == null) return;
        }
    }
}

/// <summary>
/// Plain holder of three integers; GameDataManager writes and reads them by hand through
/// BinaryWriter and BinaryReader.
/// </summary>
[Serializable]
public class GameData
{
    // ReSharper disable once InconsistentNaming
    private int _currentHighScore;

    // ReSharper disable once InconsistentNaming
    private int _maxHighScore;

    // ReSharper disable once InconsistentNaming
    private int _rank;

    // ReSharper disable once InconsistentNaming
    public int _GetCurrentHighScore() { return _currentHighScore; }
    // ReSharper disable once InconsistentNaming
    public void _SetCurrentHighScore(int value) { _currentHighScore = value; }
    // ReSharper disable once InconsistentNaming
    public int _GetMaxHighScore() { return _maxHighScore; }
    // ReSharper disable once InconsistentNaming
    public void _SetMaxHighScore(int value) { _maxHighScore = value; }
    // ReSharper disable once InconsistentNaming
    public int _GetRank() { return _rank; }
    // ReSharper disable once InconsistentNaming
    public void _SetRank(int value) { _rank = value; }
}

/*
 * Holds one Settings instance in memory, moves it to and from an XML file at a settable path, and
 * notifies subscribers after each save. Load replaces the held instance with the file's contents,
 * or keeps it when the file is absent. Save serializes the held instance and then raises Changed.
 * The parameterless constructor leaves the path null, so SetFilePath must be called before Save.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using NorroLin;

public sealed class SettingsManager
{
    private EventHandler _Changed;
    private Settings _Settings;
    private string _SettingsFilePath;

    public SettingsManager(string settingsFilePath)
    {
        SetFilePath(settingsFilePath);
        SetSettings(new Settings());
    }

    public SettingsManager()
    {
        SetSettings(new Settings());
    }

    public Settings GetSettings()
    {
        return _Settings;
    }

    public void SetSettings(Settings settings)
    {
        _Settings = settings;
    }

    public string GetFilePath()
    {
        return _SettingsFilePath;
    }

    public void SetFilePath(string settingsFilePath)
    {
        _SettingsFilePath = settingsFilePath;
    }

    /// <summary>
    /// Lock-free subscribe: if another thread changes _Changed between the read and the
    /// CompareExchange, the exchange returns that newer value, the loop retries with it, and no
    /// concurrent subscription is lost.
    /// </summary>
    public void AddChanged(EventHandler value)
    {
        EventHandler current = _Changed;
        EventHandler expected;
        do
        {
            expected = current;
            EventHandler combined = (EventHandler)Delegate.Combine(expected, value);
            current = Interlocked.CompareExchange(ref _Changed, combined, expected);
        }
        while (current != expected);
    }

    public void RemoveChanged(EventHandler value)
    {
        EventHandler current = _Changed;
        EventHandler expected;
        do
        {
            expected = current;
            // Delegate.Remove drops the last matching entry and returns the list unchanged when
            // the handler is absent.
            EventHandler removed = (EventHandler)Delegate.Remove(expected, value);
            current = Interlocked.CompareExchange(ref _Changed, removed, expected);
        }
        while (current != expected);
    }
    private void OnChanged(EventArgs e)
    {
        // Reading the field once into a local means a concurrent removal cannot make the null
        // check and the call see different values.
        EventHandler changed = _Changed;
        if (changed != null)
        {
            changed(this, e);
        }
    }

    public void Load()
    {
        ReadDocumentFile();
    }

    public void Save()
    {
        WriteDocumentFile();
        // Changed fires only after the write returns; if serialization throws, subscribers are not
        // notified, and Load never raises it.
        OnChanged(EventArgs.Empty);
    }

    private void ReadDocumentFile()
    {
        if (!File.Exists(GetFilePath()))
        {
            return;
        }
        FileStream fileStream = new FileStream(GetFilePath(), FileMode.Open);
        try
        {
            DataContractSerializer dataContractSerializer = new DataContractSerializer(typeof(Settings));
            // The deserialized object replaces the held one, so references obtained earlier from
            // GetSettings keep pointing at the old instance.
            SetSettings((Settings)dataContractSerializer.ReadObject(fileStream));
            if (GetSettings().RESUMPROCESS == null)
            {
                GetSettings().RESUMPROCESS = new System.Collections.Generic.List<RESUMPROCESS>();
            }
            if (GetSettings().FLEXYPROCESS == null)
            {
                GetSettings().FLEXYPROCESS = new System.Collections.Generic.List<FLEXYPROCESS>();
            }
            if (GetSettings().SCHEDULER == null)
            {
                GetSettings().SCHEDULER = new System.Collections.Generic.List<DateTime>();
            }
        }
        finally
        {
            fileStream.Dispose();
        }
    }

    private void WriteDocumentFile()
    {
        FileStream fileStream = new FileStream(GetFilePath(), FileMode.Create);
        try
        {
            XmlWriter xmlWriter;
            DataContractSerializer dataContractSerializer;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            xmlWriter = XmlWriter.Create(fileStream, settings);
            try
            {
                dataContractSerializer = new DataContractSerializer(typeof(Settings));
                dataContractSerializer.WriteObject(xmlWriter, GetSettings());
            }
            finally
            {
                if (xmlWriter != null)
                {
                    // The writer is disposed before the stream so its buffered XML is flushed into
                    // the stream while the stream is still open.
                    xmlWriter.Dispose();
                }
            }
        }
        finally
        {
            fileStream.Dispose();
        }
    }
}

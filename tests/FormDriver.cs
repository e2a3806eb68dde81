/*
 * Opens the settings window in-process and sets its private controls by field name through
 * reflection. It captures the text of any message box that a load or click shows, then closes the
 * box so the call can return. Tests share the files in the base directory and scan the open forms,
 * so parallel test runs are turned off.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens the settings window as the program builds it, and reads the message box that a click shows.
internal sealed class FormDriver : IDisposable
{
	public readonly DatabaseSettingsForm Form = new DatabaseSettingsForm();

	public readonly string LoadMessage;

	public FormDriver()
	{
		// Show raises the window's Load event, so a message box shown while settings load ends up
		// in LoadMessage; null means no box appeared.
		LoadMessage = Run(Form.Show);
	}

	public static string FilePath(string fileName)
	{
		return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
	}

	public static void WriteFiles(params string[] nameAndText)
	{
		// Arguments come as name and text pairs; a null text deletes the file instead of writing
		// it, and an odd count throws at the missing text.
		for (int i = 0; i < nameAndText.Length; i += 2)
		{
			if (nameAndText[i + 1] == null)
			{
				File.Delete(FilePath(nameAndText[i]));
			}
			else
			{
				File.WriteAllText(FilePath(nameAndText[i]), nameAndText[i + 1]);
			}
		}
	}

	public static string ReadFile(string fileName)
	{
		return File.Exists(FilePath(fileName)) ? File.ReadAllText(FilePath(fileName)) : null;
	}

	private Control Find(string field)
	{
		// An unknown field name makes GetField return null, so GetValue then throws
		// NullReferenceException.
		return (Control)typeof(DatabaseSettingsForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
	}

	public string Text(string field)
	{
		return Find(field).Text;
	}

	public FormDriver Set(params string[] fieldAndText)
	{
		for (int i = 0; i < fieldAndText.Length; i += 2)
		{
			Find(fieldAndText[i]).Text = fieldAndText[i + 1];
		}
		return this;
	}

	public string Click(string button)
	{
		return Run(((Button)Find(button)).PerformClick);
	}

	private static string Run(Action action)
	{
		string message = null;
		// This timer ticks only through a message loop, which a modal box runs while the action
		// blocks. The tick finds the box by its private msgbox_text field, copies the text and
		// closes the box so the action can return.
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				if (field != null)
				{
					message = (string)field.GetValue(form);
					timer.Stop();
					form.Close();
					return;
				}
			}
		};
		timer.Start();
		action();
		// If no box appeared, the tick never ran and message is still null.
		timer.Dispose();
		return message;
	}

	public void Dispose()
	{
		Form.Dispose();
	}
}

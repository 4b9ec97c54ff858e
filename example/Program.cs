// Plays the engine's part: builds the scene from the scripts, then runs one frame for each line of
// standard input. In a line, a KeyCode name is held that frame, Name^ is let go in it and @Tag is
// a contact with an object carrying that tag.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

GameObject player = new GameObject();
Player_Controller controller = player.AddComponent<Player_Controller>();
Rigidbody body = controller.player = player.AddComponent<Rigidbody>();
Animator anim = controller.anim = player.AddComponent<Animator>();
controller.speed = 10;

GameObject camera = new GameObject();
Camera_Folllow follow = camera.AddComponent<Camera_Folllow>();
follow.target = player.transform;
follow.offset = new Vector3(0, 2, -10);
camera.transform.position = player.transform.position + follow.offset;

GameObject label = new GameObject();
Text text = label.AddComponent<Text>();
label.AddComponent<interact>();

foreach (GameObject gameObject in new[] { player, camera, label })
{
    gameObject.SendMessage("Start");
}

string line;
for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
{
    Input.held.Clear();
    Input.letGo.Clear();
    List<GameObject> contacts = new List<GameObject>();
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        if (word.StartsWith('@'))
        {
            contacts.Add(new GameObject { tag = word.Substring(1) });
        }
        else if (word.EndsWith('^'))
        {
            Input.letGo.Add(Enum.Parse<KeyCode>(word.TrimEnd('^')));
        }
        else
        {
            Input.held.Add(Enum.Parse<KeyCode>(word));
        }
    }

    player.transform.position += body.velocity * Time.deltaTime;
    foreach (GameObject other in contacts)
    {
        player.SendMessage("OnCollisionStay", new Collision(other));
        label.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }
    camera.SendMessage("FixedUpdate");
    player.SendMessage("Update");

    Console.WriteLine($"{frame}: position {player.transform.position} velocity {body.velocity} scale.x {player.transform.localScale.x}"
        + $" RunState {anim.GetInteger("RunState")} JumpState {anim.GetInteger("JumpState")} IdleState {anim.GetInteger("IdleState")}"
        + $" camera {camera.transform.position} facing {camera.transform.forward} label \"{text.text}\"");
}

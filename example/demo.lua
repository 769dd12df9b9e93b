-- Builds a small scene through the bindings, moves it and prints what it reads back.
local root = GameObject.GameObject("Root")
local arm = GameObject.GameObject("Arm")
local hand = GameObject.GameObject("Hand")
arm:get_transform():set_parent(root:get_transform())
hand:get_transform():set_parent(arm:get_transform())

root:get_transform():set_position({x = 10, y = 0, z = 0})
arm:get_transform():set_localPosition({x = 0, y = 2, z = 0})
hand:get_transform():set_localPosition({x = 1, y = 0, z = 0})
root:get_transform():set_localEulerAngles({x = 0, y = 0, z = 90})

local p = hand:get_transform():get_position()
print(string.format("hand at (%.1f, %.1f, %.1f)", p.x, p.y, p.z))
print("children of Root:", root:get_transform():get_childCount())
print("found:", GameObject.Find("Root/Arm/Hand"):get_name())

local gone = GameObject.GameObject("Gone")
Object.Destroy(gone)
local ok, err = pcall(function() return gone:get_name() end)
print("call on a destroyed object:", ok, (string.match(err, "nullobj call")))

local spinner = GameObject.GameObject("Spinner"):get_transform()
local frames = 0
function tick(dt)
    frames = frames + 1
    spinner:Rotate({x = 0, y = 90 * dt, z = 0})
    if frames == 30 then
        local e = spinner:get_eulerAngles()
        print(string.format("after %d frames: turned %.1f degrees, time %.2f", frames, e.y, Time.get_time()))
    end
end

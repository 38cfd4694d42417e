"""State shared by the stand-ins in this folder: one JSON file per program in the folder that
CLEANSWEEP_STUB_STATE names (default ~/.cleansweep-stubs). Each stand-in reads it, does its
program's work on it and writes it back."""
import json, os

def _path(name):
    folder = os.environ.get("CLEANSWEEP_STUB_STATE") or os.path.join(os.path.expanduser("~"), ".cleansweep-stubs")
    os.makedirs(folder, exist_ok=True)
    return os.path.join(folder, name + ".json")

def load(name, default):
    try:
        with open(_path(name), encoding="utf-8") as f:
            return json.load(f)
    except FileNotFoundError:
        return default

def save(name, state):
    with open(_path(name), "w", encoding="utf-8") as f:
        json.dump(state, f, indent=2)
